/*
 * Base for camera states that records a CameraFSMStateType, which CameraFSM.CurrentStateType reads
 * to report the active state.
 */
namespace Unique.Cameras {
    using Unique.FSM;

    public class FSMState : FiniteStateMachine<SmartCamera>.State {
        private CameraFSMStateType _stateType;
        public FSMState(SmartCamera content, CameraFSMStateType type) : base(content) {
            this._stateType = type;
        }

        public CameraFSMStateType StateType {
            get { return this._stateType; }
        }
    }
}
