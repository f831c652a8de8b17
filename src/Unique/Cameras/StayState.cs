/*
 * Camera state in which the camera holds its place; each camera event it knows swaps it for a new
 * state of the matching kind, built on the same SmartCamera.
 */
namespace Unique.Cameras {
    using Unique.FSM;
    using Event = Unique.FSM.Event;

    /// <summary>
    /// The camera holds where it is; the state events lead on to the other states.
    /// </summary>
    public class StayState : FSMState {
        public StayState(SmartCamera content) : base(content, CameraFSMStateType.Stay) { }

        protected override FiniteStateMachine<SmartCamera>.State _DoEvent(Event e) {
            switch ((CameraFSMEventType)e.ID) {
                case CameraFSMEventType.Follow:
                    return new FollowState(this.Content);
                case CameraFSMEventType.DelayedFollow:
                    return new DelayedFollowState(this.Content);
                case CameraFSMEventType.SideScrolling:
                    return new SideScrollingState(this.Content);
                case CameraFSMEventType.Zoom:
                    return new ZoomState(this.Content);
                case CameraFSMEventType.EnterArena:
                    return new ArenaCameraState(this.Content);
            }
            // Any other event returns this same instance, so the machine stays in Stay.
            return this;
        }
    }
}
