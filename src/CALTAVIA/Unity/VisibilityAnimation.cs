namespace CALTAVIA.Unity {
    /// <summary>
    /// Shows or hides its target: showing happens when the animation starts, hiding when it
    /// finishes, so a hide waits out the duration.
    /// </summary>
    public class VisibilityAnimation : AnimationBase {
        public interface IVisibilityAnimationTarget : IAnimationTarget {
        }

        private readonly bool visible;

        public VisibilityAnimation(IVisibilityAnimationTarget target, bool visible, float duration = 0f, float delay = 0f) {
            this.target = target;
            this.visible = visible;
            this.originDuration = duration;
            this.originDelay = delay;
        }

        protected override void OnStart() {
            base.OnStart();
            if (this.visible && this.target != null) this.target.Visible = true;
        }

        protected override void OnFinish() {
            base.OnFinish();
            if (!this.visible && this.target != null) this.target.Visible = false;
        }
    }
}
