/*
 * Routes the two animation event names to listener callbacks. Dispatch ignores any listener that
 * isn't an AnimationEventListener, then calls OnStartEvent or OnFinishEvent according to the
 * event's name, and each of those runs its callback only if one is set.
 */
namespace CALTAVIA.Unity {
    /// <summary>
    /// Raised by an AnimationBase when it starts playing and when it finishes; its param is the
    /// animation.
    /// </summary>
    public class AnimationEvent : EventBase {
        public const string Start = "OnAnimationStart";
        public const string Finish = "OnAnimationFinish";

        public AnimationEvent(string name, object param = null) : base(name, param) {
        }

        public override void Dispatch(IEventListener listener) {
            var listener2 = listener as AnimationEventListener;
            if (listener2 == null) return;

            // A name other than Start or Finish reaches neither callback.
            if (name == Start)
                listener2.OnStartEvent(this);
            else if (name == Finish)
                listener2.OnFinishEvent(this);
        }
    }

    public class AnimationEventListener : IEventListener {
        public EventCallbackAction<AnimationEvent> onStart;
        public EventCallbackAction<AnimationEvent> onFinish;

        public void OnStartEvent(AnimationEvent evt) {
            // An unset callback is skipped, so a listener may handle only one of the two events.
            if (onStart != null)
                onStart(evt);
        }

        public void OnFinishEvent(AnimationEvent evt) {
            if (onFinish != null)
                onFinish(evt);
        }
    }
}
