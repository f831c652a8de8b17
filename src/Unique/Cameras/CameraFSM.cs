/*
 * State machine for a SmartCamera that starts in StayState and reports the active state's type.
 */
namespace Unique.Cameras{
    using Unique.FSM;

    public class CameraFSM : FiniteStateMachine<SmartCamera> {
        public CameraFSM(SmartCamera content) : base(content) {
            this.EnterStateConstructor = CreateEnterState;
        }

        public FiniteStateMachine<SmartCamera>.State CreateEnterState() {
            return new StayState(this.Content);
        }

        /// <summary>
        /// A current state not derived from FSMState, or no current state at all, is reported as
        /// Stay, the same type the machine starts in.
        /// </summary>
        public CameraFSMStateType CurrentStateType {
            get {
                var fsmstate = this.CurrentState as FSMState;
                if (null != fsmstate) {
                    return fsmstate.StateType;
                }
                return CameraFSMStateType.Stay;
            }
        }

        protected override void OnPreStateChange(FiniteStateMachine<SmartCamera>.State currentState, FiniteStateMachine<SmartCamera>.State nextState) {}

        protected override void OnPostStateChange(FiniteStateMachine<SmartCamera>.State currentState, FiniteStateMachine<SmartCamera>.State lastState){}
    }
}
