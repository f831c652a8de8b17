/*
 * Drives the top-level game state machine, which starts in GameInitLoadingState and shows or hides
 * a loading lock around each state change. Before switching into battle loading, battle unloading,
 * main city loading or stage pre-enter states it starts loading with a reason. After the switch it
 * stops loading unless the new state is one of those four.
 */
using Unique.FSM;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GameFSM : FiniteStateMachine<Game>
    {
        public GameFSM(Game content)
            : base(content)
        {
            // 构造启动状态
            EnterStateConstructor = CreateEnterState;
        }

        // 获取当前逻辑状态类型
        public GameFSMStateType CurrentStateType
        {
            get
            {
                GameFSMState state = CurrentState as GameFSMState;
                if (state != null)
                    return state.Type;

                // Also covers the case where no state is current yet, or the current one is not a
                // GameFSMState.
                return GameFSMStateType.Start; // 默认为起始状态
            }
        }

        private State CreateEnterState()
        {
            return new GameInitLoadingState(Content);
        }

        protected override void OnPreStateChange(State currentState, State nextState)
        {
            if (ShowWaitingLock(nextState))
            {
                var reason = UIWaitingLock.Reason.GameState;
                // 角色创建后进入的第一个副本特殊处理
                if (nextState is GameBattleLoadingState &&
                    Config.rolecreateprocess != null && DataRun.Instance != null &&
                    DataRun.Instance.dungeons.curDungeon != null)
                {
                    // Reached only when the config, run data and current dungeon all exist;
                    // otherwise the GameState reason stands.
                    if (Config.rolecreateprocess.IsFirstDungeonAfterCreateRole(DataRun.Instance.dungeons.curDungeon.id))
                    {
                        reason = UIWaitingLock.Reason.FirstBattle;
                    }
                    else if(Config.rolecreateprocess.IsLongProcessFakeDungeon(DataRun.Instance.dungeons.curDungeon.id))
                    {
                        reason = UIWaitingLock.Reason.WanmodianLoading;
                    }
                }

                Content.StartLoading(reason, null);
            }
        }

        protected override void OnPostStateChange(State currentState, State lastState)
        {
            if (!ShowWaitingLock(currentState))
            {
                Content.StopLoading();
            }
        }

        private bool ShowWaitingLock(State currentState)
        {
            // The same test is used before and after a change, so moving between two lock-showing
            // states keeps the lock up with no stop in between.
            return (currentState is GameBattleLoadingState || currentState is GameBattleUnloadState || currentState is GameMainCityLoadingState)
                || currentState is GameStagePreEnterState;
        }
    }
}
