/*
 * Reveals the fight's skip button after a configured wait. `Init` hides the button and restarts
 * the timer. `Tick` advances the timer and, when it expires, checks once whether skipping is
 * allowed: for peak fights the attacker's fight power must exceed `skipable_ratio_PVP` times the
 * defender's (with a ratio of 1.5 and a defender at 1000, the attacker needs more than 1500); for
 * other stages the current dungeon's `allow_skip` flag decides. A click marks the stage as skipped
 * and completes the battle.
 */
using UnityEngine;
using Client;
using CALTAVIA.Fight;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFightSkip : MonoBehaviour
    {
        public GameObject goLock;
        public Collider btnSkip;

        /// <summary>
        /// Infinite length keeps the timer from expiring before `Init` redefines it with the
        /// configured wait.
        /// </summary>
        private Counter _timer = new Counter(float.PositiveInfinity);

        public void Init()
        {
            _timer.Redefine(Config.arenaconst.skipWaitTime);
            gameObject.SetActiveEx(false);
            goLock.SetActiveEx(false);

        }

        public void Tick(float deltaTime)
        {
            if (_timer.IsNotExceed())
            {
                // The skip check runs once, on the tick where the increase reports the timer has
                // expired; later ticks do nothing.
                if (_timer.Increase(deltaTime))
                {
                    _TryShowSkip();
                }
            }
        }

        void _TryShowSkip()
        {
            if (!StageManager.Instance.IsCanSkip())
            {
                return;
            }
         
            if (StageManager.Instance.IsPeakFight())
            {
                var pvp = CALTAVIA.DataRun.Instance.pvp;
                var fightRoleInfoA = pvp.attackerFightRoleInfo;
                var fightRoleInfoD = pvp.defenderFightRoleInfo;

                if (fightRoleInfoA != null && fightRoleInfoD != null)
                {
                    bool allowSkip = fightRoleInfoA.fightPower > Config.dungeonvalidateconst.skipable_ratio_PVP * fightRoleInfoD.fightPower;
                    if (allowSkip)
                    {
                        UIEventUtils.OnClick(btnSkip, _OnSkip);
                        gameObject.SetActiveEx(true);
                    }
                }
            }
            else
            {
                if (CALTAVIA.DataRun.Instance.dungeons != null
                    && CALTAVIA.DataRun.Instance.dungeons.curDungeon != null
                    && CALTAVIA.DataRun.Instance.dungeons.curDungeon.allow_skip)
                {
                    UIEventUtils.OnClick(btnSkip, _OnSkip);
                    gameObject.SetActiveEx(true);
                }
            }
        }

        /// <summary>
        /// Clicks are ignored unless the game is in the Battle, BattleResult or PeakArena state and
        /// the stage has not already finished.
        /// </summary>
        private void _OnSkip()
        {
            if ((Game.Instance.GetFSMState() == GameFSMStateType.Battle
                || Game.Instance.GetFSMState() == GameFSMStateType.BattleResult
                || Game.Instance.GetFSMState() == GameFSMStateType.PeakArena) && !StageManager.Instance.HasFinished)
            {
                StageManager.Instance.CurrentStageData.IsSkipped = true;
                StageManager.Instance.NotifyBattleComplete(true, true);
            }
        }
    }
}
