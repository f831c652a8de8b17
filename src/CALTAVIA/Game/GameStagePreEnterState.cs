/*
 * Bridges a finished load and the battle or main city state. _OnEnter records the previous state's
 * type, enables and starts unloading of unused assets, and stops the camera. _DoTick runs the
 * battle or city path chosen by that type, but returns that path's state only once
 * ResourceReleaseMan reports done. Each path does its setup on one tick, advances _status, and
 * returns its target on a later tick: GameBattleState or GamePeakArenaState for battle,
 * GameMainCityState for the city.
 */
using UnityEngine;
using System.Collections.Generic;
using Unique;
using Unique.Cameras;
using CALTAVIA.Unity;
using EventType = CALTAVIA.Game.GameEventType;
using FiniteStateMachine = Unique.FSM.FiniteStateMachine<CALTAVIA.Game.Game>;
using StateType = CALTAVIA.Game.GameFSMStateType;

using CALTAVIA.Fight;

namespace CALTAVIA.Game
{
    public class GameStagePreEnterState : GameFSMState
    {
        /// <summary>
        /// Taken from the previous state; any type other than LoadingBattle or LoadingMainCity
        /// leaves _DoTick without a path, and the state stays put.
        /// </summary>
        GameFSMStateType _lastStateType;

        public enum PreEnterStatus
        {
            First_Step = 0,
            Second_Step = 1,
            Third_Step = 2,
        }

        /// <summary>
        /// Set back to First_Step on each enter and advanced one step by each _Next call.
        /// </summary>
        PreEnterStatus _status;

        /// <summary>
        /// Set only by the second constructor; the battle path reads its dungeon and stageId.
        /// </summary>
        EnterBattleEvent _battleEvent;

        public GameStagePreEnterState(Game content) : base(content, StateType.PreEnterStage)
        {
        }

        public GameStagePreEnterState(Game content, EnterBattleEvent e) : base(content, StateType.PreEnterStage)
        {
            _battleEvent = e;
        }

        protected override void _OnReset()
        {
        }

        protected override void _OnEnter(Unique.FSM.Event e, FiniteStateMachine.State lastState)
        {
            GameFSMState fsm = lastState as GameFSMState;
            _lastStateType = fsm.Type;
            _status = PreEnterStatus.First_Step;
            ResourceReleaseMan.Instance.EnableResourceUnloadUnused();
            ResourceReleaseMan.Instance.UnloadUnusedReferencedAssets();

            // 战斗前停止摄像机移动
            SmartCamera.Instance.Stay();
        }

        protected override void _OnExit(Unique.FSM.Event e, FiniteStateMachine.State nextState)
        {
        }

        protected override FiniteStateMachine.State _DoEvent(Unique.FSM.Event e)
        {
            switch ((EventType)e.ID)
            {
                case EventType.UserLogout:
                case EventType.InterruptBattle:
                    // Both logout and an interrupted battle go through battle unloading.
                    return new GameBattleUnloadState(Content);
            }

            return base._DoEvent(e);
        }

        protected override FiniteStateMachine.State _DoTick(float deltaTime)
        {
            // Step work runs on every tick, even while the release is pending. Trace: on tick 1,
            // First_Step does its setup and moves to Second_Step, and the state stays. On tick 2
            // the target is returned, but it is used only if isDone; otherwise the same target is
            // rebuilt on later ticks with no further setup.
            FiniteStateMachine.State newState = this;
            if (_lastStateType == StateType.LoadingBattle)
            {
                newState = _PreEnterBattle();
            }
            else if (_lastStateType == StateType.LoadingMainCity)
            {
                newState = _PreEnterCity();
            }

            if (ResourceReleaseMan.Instance.isDone)
            {
                return newState;
            }

            return this;
        }

        FiniteStateMachine.State _PreEnterBattle()
        {
            if (_status == PreEnterStatus.First_Step)
            {
                // Order: shaders, then the fight start, then AI and control are stopped; _StopAI
                // reads the play type from StageManager after StartFight has run.
                _PreloadFightShader();
                _StartFight();
                _StopAI();

                Bean<EmoticonSymbolMan>.Instance.Run();

                _Next();
            }
            else if (_status == PreEnterStatus.Second_Step)
            {
                DungeonPlayType playType = _battleEvent.dungeon.playType;
                // Peak fight play types go to the peak arena state; every other play type goes to
                // the regular battle state.
                if (DungeonPlayTypeUtility.IsPeakFight(playType))
                {
                    return new GamePeakArenaState(Content);
                }

                return new GameBattleState(Content);
            }
            else if (_status == PreEnterStatus.Third_Step)
            {
            }

            return this;
        }

        FiniteStateMachine.State _PreEnterCity()
        {
            if (_status == PreEnterStatus.First_Step)
            {
                // City setup order: main stage ID from CityMan, emoticons running, main city
                // initialized, then the check on ongoing tasks' award types.
                int mainStageId = Bean<CityMan>.Instance.GetMainCityStageID();

                Bean<EmoticonSymbolMan>.Instance.Run();

                Content.InitMainCity(mainStageId);

                Bean<TaskMan>.Instance.CheckGoingTasksAwardTypeChanged();

                _Next();
            }
            else if (_status == PreEnterStatus.Second_Step)
            {
                return new GameMainCityState(Content);
            }
            else if (_status == PreEnterStatus.Third_Step)
            {
            }

            return this;
        }

        void _Next()
        {
            // Plain enum increment; both paths return their target at Second_Step without calling
            // it again.
            _status++;
        }

        void _PreloadFightShader()
        {
            // Both shaders are looked up before StartFight runs.
            ShaderManager.Find("LordeRexGame/FF_Battle/FFT0_Battle_DiffuseOnly_Dissolve", true);
            ShaderManager.Find("Unique/GFX/Plane(Alpha Blended)", true);
        }

        void _StartFight()
        {
            DataDungeon dungeon = _battleEvent.dungeon;
            Global.Assert (null != dungeon);

            TowerAttrFixData towerAttrFix = null;

            // Only tower dungeons get TrialMan's attribute fix; every other play type passes null.
            if (dungeon.playType == DungeonPlayType.Tower)
                towerAttrFix = Bean<TrialMan>.Instance.GetTowerAttrFixData();

            List<FightRoleInfo> list = new List<FightRoleInfo>();
            global::Client.Character.UnityFightRoleProvider.GetFightRoleInfoList(dungeon.playType, list);

            // 准备倒计时
            float countdown = 0f;
            // The countdown stays 0 unless the stage is a coop boss battle, in which case
            // CoopBattleMan's dungeon countdown is used.
            if (StageManager.Instance.IsCoopBossBattle())
            {
                countdown = Bean<CoopBattleMan>.Instance.DungeonCountdown;
            }

            Bean<UnityFightMan>.Instance.StartFight(_battleEvent.stageId, dungeon, list, towerAttrFix, countdown);
        }

        void _StopAI()
        {
            DungeonPlayType palayType = StageManager.Instance.GetPlayType();
            // Player control is disabled for every battle; AI is paused, with reason PVP, only for
            // PVP or coop play types.
            global::Client.Character.PlayerManager.Instance.EnableControl(false, true, true);

            if (DungeonPlayTypeUtility.IsPVP(palayType) || DungeonPlayTypeUtility.IsCoopBattle(palayType))
                StagePausePolicy.Instance.Pause(StagePausePolicy.Type.AI, StagePausePolicy.Reason.PVP);
        }
    }
}
