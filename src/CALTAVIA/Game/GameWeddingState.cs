/*
 * Keeps the game machine idle during a wedding: entering, exiting, resetting and ticking do
 * nothing, and only events move it to another state.
 */
using CALTAVIA.Game;

namespace CALTAVIA.Game {
    public class GameWeddingState : GameFSMState {

        public GameWeddingState(Game content) : base(content, GameFSMStateType.Wedding) {}

        protected override void _OnReset() {}

        protected override void _OnEnter(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Game>.State lastState) {}
        protected override void _OnExit(Unique.FSM.Event e, Unique.FSM.FiniteStateMachine<Game>.State nextState) {}

        /// <summary>
        /// Logout returns to the login state and ExitWedding to main-city loading; other events go
        /// to the base handler.
        /// </summary>
        protected override Unique.FSM.FiniteStateMachine<Game>.State _DoEvent(Unique.FSM.Event e) {
            switch ((GameEventType)e.ID) {
            case GameEventType.UserLogout:
                return new GameUserLoginState(Content);
            case GameEventType.ExitWedding:
                return new GameMainCityLoadingState(Content);
            }

            return base._DoEvent(e);
        }

        protected override Unique.FSM.FiniteStateMachine<Game>.State _DoTick(float deltaTime) {
            return this;
        }
    }
}
