/*
 * Runs a camera state that follows its target without turning. On entry it records the
 * camera-minus-target offset, and each tick it moves the camera toward target plus that offset.
 * Events switch to other camera states. Losing the target falls back to Stay.
 */
namespace Unique.Cameras {
    using UnityEngine;
    using Unique.FSM;
    using Event = Unique.FSM.Event;

    /// <summary>
    /// Side scrolling: the camera keeps its turn and its offset from the target as they were on
    /// entering, and moves along with the target.
    /// </summary>
    public class SideScrollingState : FSMState {
        private Vector3 _offset;

        public SideScrollingState(SmartCamera content) : base(content, CameraFSMStateType.SideScrolling) { }

        protected override void _OnEnter(Event e, FiniteStateMachine<SmartCamera>.State lastState) {
            var target = this.Content.GetFollowTarget();
            // With no target on entry the previous offset is kept, which is zero for a new state.
            if (target != null)
                this._offset = (Vector3)(this.Content.GetPosition() - target.GetPosition());
        }

        protected override FiniteStateMachine<SmartCamera>.State _DoEvent(Event e) {
            switch ((CameraFSMEventType)e.ID) {
                case CameraFSMEventType.Stay:
                    return new StayState(this.Content);
                case CameraFSMEventType.Follow:
                    return new FollowState(this.Content);
                case CameraFSMEventType.DelayedFollow:
                    return new DelayedFollowState(this.Content);
                case CameraFSMEventType.Zoom:
                    return new ZoomState(this.Content);
                case CameraFSMEventType.EnterArena:
                    return new ArenaCameraState(this.Content);
            }
            // Events not listed leave the camera in this state.
            return this;
        }

        protected override FiniteStateMachine<SmartCamera>.State _DoTick(float deltaTime) {
            var target = this.Content.GetFollowTarget();
            // A missing or destroyed target sends the camera to Stay instead of following a stale
            // position.
            if (target == null || target.IsDestroyed) return new StayState(this.Content);
            // Movement is smoothed with the camera's FollowSmoothTime. The stored offset is never
            // rotated, so the camera's angle to the target stays fixed.
            this.Content.TranslateTo((Vector3)target.GetPosition() + this._offset, this.Content.FollowSmoothTime);
            return this;
        }
    }
}
