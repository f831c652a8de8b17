/*
 * Shows the round-by-round board of a multi-team peak arena match: each team row with its heroes
 * and its win/lose marker, the current turn number, and, once the arena state is finished, a final
 * score panel. `OnRefresh` starts the turn banner animation, and `_OnLateUpdate` waits out its
 * clip length before sending `StartClash` to the peak arena state. After the result animation it
 * opens the win window, and the return button reports the match outcome to `DungeonMan`.
 */
using System.Collections.Generic;
using UnityEngine;
using Client;
using Client.Character;
using CALTAVIA.Fight;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFightPeakArena : GUIWindow
    {
        /// <summary>
        /// `status` holds one entry per finished round from the attacker's view: 0 means the
        /// attacker won the round and 1 means the defender won. It is copied from `results`, so
        /// later changes to the caller's list do not affect it.
        /// </summary>
        public class Cmd : CmdBase
        {
            public bool starTurnAnim;
            public int turn;
            public List<int> status = new List<int>();

            public Cmd(List<int> results, int turn)
                : base(CmdID.CmdFightPeakPVPMain)
            {
                for (int i = 0; i < results.Count; ++i)
                {
                    status.Add(results[i]);
                }
                // Zero-based round number. The turn label shows it plus one.
                this.turn = turn;
            }

            public void StartTurnAnim()
            {
                starTurnAnim = true;
            }
        }

        public GameObject goTurn;
        public UILabel lbTurn;
        public GameObject goVs;
        public GameObject goResult;
        public GameObject goWin;
        public GameObject goLost;
        public UILabel lbAttackScore;
        public UILabel lbDefendScore;
        public List<GUIFightPeakArenaTeamInfo> attackTeams = new List<GUIFightPeakArenaTeamInfo>();
        public List<GUIFightPeakArenaTeamInfo> defendTeams = new List<GUIFightPeakArenaTeamInfo>();

        public List<UILabel> attackNames = new List<UILabel>();
        public List<UILabel> defendNames = new List<UILabel>();

        public UILabel lbReusltAttackName;
        public UILabel lbResultDefendName;
        public Collider btnReturn;

        private bool playTurnAnim;
        private float turnAnimTime;
        private bool playEndAnim;
        private float endAnimTime;

        protected override void OnInit()
        {
            base.OnInit();
            UIEventUtils.OnClick(btnReturn, OnReturn);
        }

        protected override void OnShow()
        {
            base.OnShow();
            var cmd = GetCmd<Cmd>();

            var getAttackFightRoleInfos = DataRun.Instance.pvp.attackerFightRoleInfos;
            var getDefendFightRoleInfos = DataRun.Instance.pvp.defenderFightRoleInfos;

            bool firstShow = false;
            for (int i = 0; i < getAttackFightRoleInfos.Count; ++i)
            {
                if(attackTeams.Count <= i)
                {
                    break;
                }
                if(getAttackFightRoleInfos[i] == null)
                {
                    // Rounds without a status entry pass 2, which shows neither the win nor the
                    // lose marker.
                    attackTeams[i].SetData(i + 1, null, cmd.status.Count > i ? cmd.status[i] : 2);
                }
                else
                {
                    Player player = PlayerManager.Instance.GetRemoteOrHost(getAttackFightRoleInfos[i].playerId);
                    attackTeams[i].SetData(i + 1, player, cmd.status.Count > i ? cmd.status[i] : 2);
                    // `attackNames[0]` always gets the first non-null attacker's name, even when
                    // that team is not at index 0; the result panel later copies it.
                    if (!firstShow && attackNames.Count > 0)
                    {
                        attackNames[0].SetTextEx(player.Name);
                        firstShow = true;
                    }
                    if (attackNames.Count > i)
                        attackNames[i].SetTextEx(player.Name);
                }
            }

            firstShow = false;
            for (int i = 0; i < getDefendFightRoleInfos.Count; ++i)
            {
                if (defendTeams.Count <= i)
                {
                    break;
                }
                if (getDefendFightRoleInfos[i] == null)
                {
                    // The defender's row shows the round from its own side, so 0 and 1 are swapped
                    // by `1 - status`.
                    defendTeams[i].SetData(i + 1, null, cmd.status.Count > i ? 1 - cmd.status[i] : 2);
                }
                else
                {
                    Player player = PlayerManager.Instance.GetRemoteOrHost(getDefendFightRoleInfos[i].playerId);
                    defendTeams[i].SetData(i + 1, player, cmd.status.Count > i ? 1 - cmd.status[i] : 2);
                    if (!firstShow && defendNames.Count > 0)
                    {
                        defendNames[0].SetTextEx(player.Name);
                        firstShow = true;
                    }
                    if (defendNames.Count > i)
                        defendNames[i].SetTextEx(player.Name);
                }
            }

            turnAnimTime = 0;
            playTurnAnim = false;
            playEndAnim = false;
            endAnimTime = 0f;
            lbTurn.SetTextEx(Locale.L("ui.fight.peak.arena.turn", cmd.turn + 1));

            goTurn.SetActiveEx(false);
            goResult.SetActiveEx(false);

            // The attacker wins only with strictly more round wins; a tie shows the lose marker.
            // For example, statuses {0, 1, 0} give a score of 2 to 1 and an attacker win.
            if (GamePeakArenaState.Current.IsFinish())
            {
                int attack = 0;
                int defend = 0;  
                for (int i = 0; i < cmd.status.Count; ++i)
                {
                    if (cmd.status[i] == 0)
                    {
                        attack += 1;
                    }
                    else if (cmd.status[i] == 1)
                    {
                        defend += 1;
                    }
                }

                var isAttackWin = attack > defend;

                goVs.SetActiveEx(false);
                goWin.SetActiveEx(isAttackWin);
                goLost.SetActiveEx(!isAttackWin);
                lbAttackScore.SetTextEx(attack);
                lbDefendScore.SetTextEx(defend);
                lbReusltAttackName.SetTextEx(attackNames[0].text);
                lbResultDefendName.SetTextEx(defendNames[0].text);

                goResult.SetActiveEx(true);

                playEndAnim = true;

                var anim = goResult.GetComponentInChildren<Animation>();
                if(anim != null)
                {
                    // Without an `Animation` component `endAnimTime` stays 0, so the win window
                    // opens on the next late update.
                    endAnimTime = anim.clip.length;
                }
            }
        }

        protected override void OnHide()
        {
        }

        protected override void OnRefresh()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd.starTurnAnim)
            {
                // The flag is consumed so a later refresh with the same command does not replay
                // the banner.
                cmd.starTurnAnim = false;
                var anim = goTurn.GetComponentInChildren<Animation>();
                if (anim != null)
                {
                    turnAnimTime = anim.clip.length;
                }
                playTurnAnim = true;
                goTurn.SetActiveEx(true);
            }
        }

        protected override void _OnLateUpdate()
        {
            // The turn banner takes priority; the end countdown only runs on frames where no
            // banner is playing.
            if (playTurnAnim)
            {
                turnAnimTime -= Time.deltaTime;
                if (turnAnimTime < 0)
                {
                    playTurnAnim = false;
                    var state = Singleton<Game>.Instance.FSM.CurrentState as GamePeakArenaState;
                    if (state != null)
                    {
                        // Signals the peak arena state machine that the banner is done and the
                        // round's clash can begin, but only if the game is currently in that
                        // state.
                        state.Input(PeakArenaFSMEvent.StartClash);
                    }
                }
            }

            else if (playEndAnim)
            {
                endAnimTime -= Time.deltaTime;
                if (endAnimTime < 0)
                {
                    playEndAnim = false;
                    Bean<UIMan>.Instance.NavigateShow(new GUIFightWin.Cmd(null, ""), null, false);
                }
            }
        }

        /// <summary>
        /// Only acts once the arena state is finished. It recounts round wins the same way `OnShow`
        /// does and reports a completed dungeon whose win flag is attacker wins &gt; defender wins.
        /// </summary>
        private void OnReturn()
        {
            var cmd = GetCmd<Cmd>();
            int attack = 0;
            int defend = 0;
            if (GamePeakArenaState.Current.IsFinish())
            {
                for (int i = 0; i < cmd.status.Count; ++i)
                {
                    if (cmd.status[i] == 0)
                    {
                        attack += 1;
                    }
                    else if (cmd.status[i] == 1)
                    {
                        defend += 1;
                    }
                }

                Bean<DungeonMan>.Instance.DoCommonDungeonOver(true, attack > defend);
            }
        }
    }
}
