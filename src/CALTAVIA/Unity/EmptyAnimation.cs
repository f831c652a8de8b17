namespace CALTAVIA.Unity {
    /// <summary>
    /// Moves nothing: it only takes its duration, so its listeners and the animations chained
    /// after it run once the time has passed.
    /// </summary>
    public class EmptyAnimation : AnimationBase {
        public EmptyAnimation(float duration, float delay = 0f) {
            this.originDuration = duration;
            this.originDelay = delay;
        }
    }
}
