/*
 * Events for the camera state machine. Each one passes a CameraFSMEventType as its integer ID, and
 * the states cast that ID back to pick the next state. Some events also carry timing data that the
 * target state reads.
 */
namespace Unique.Cameras {
    using UnityEngine;
    using Event = Unique.FSM.Event;

    public class CameraFSMEvent : Event {
        public CameraFSMEvent(CameraFSMEventType type) : base((int)type){ }
    }

    public class StayEvent : CameraFSMEvent {
        public StayEvent() : base(CameraFSMEventType.Stay){}
    }

    public class DelayedFollowEvent : CameraFSMEvent {
        /// <summary>
        /// DelayedFollowState reads this both on entry and when the event is sent again while that
        /// state is active.
        /// </summary>
        public float DelayTime{ get; private set; }
        /// <summary>
        /// DelayedFollowState splits this into 60% for its moving phase and 40% for its standing
        /// phase.
        /// </summary>
        public float SmoothTime{ get; private set; }

        public DelayedFollowEvent(float delayTime, float smoothTime) : base(CameraFSMEventType.DelayedFollow) {
            DelayTime = delayTime;
            SmoothTime = smoothTime;
        }
    }

    public class FollowEvent : CameraFSMEvent {
        public FollowEvent():base(CameraFSMEventType.Follow) { }
    }

    public class SideScrollingEvent : CameraFSMEvent {
        public SideScrollingEvent() : base(CameraFSMEventType.SideScrolling) { }
    }

    public class ZoomEvent : CameraFSMEvent {
        public bool AutoExit {
            get;
            private set;
        }

        public float Time {
            get;
            private set;
        }
        /// <summary>
        /// Time and AutoExit are fixed at construction, since both setters are private.
        /// </summary>
        public ZoomEvent(float time,bool autoExit) : base(CameraFSMEventType.Zoom) {
            this.Time = time;
            this.AutoExit = autoExit;
        }
    }

    public class ZoomDirectionEvent : CameraFSMEvent {
        public bool AutoExit {
            get;
            private set;
        }

        public float Time {
            get;
            private set;
        }

        public ZoomTargetDirection Direction {
            get;
            private set;
        }

        public ZoomDirectionEvent(ZoomTargetDirection direction, float time, bool autoExit) : base(CameraFSMEventType.ZoomDirection) {
            this.Direction = direction;
            this.Time = time;
            this.AutoExit = autoExit;
        }
    }

    public class ZoomExitEvent : CameraFSMEvent {
        public ZoomExitEvent() : base(CameraFSMEventType.ZoomExit) { }
    }
}
