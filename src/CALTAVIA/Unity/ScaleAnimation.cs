/*
 * Multiplies a target's local 2D scale by per-axis factors that run from scaleFrom to scaleTo,
 * applied to the scale recorded at start. GameObject entry points wrap the object in a
 * UIWidgetAnimationTarget, and Value reads and writes LocalScale. At prepare, an enabled
 * UIButtonScale on the target is switched off. At finish, only a scaler that was switched off this
 * way is switched back on.
 */
using UnityEngine;

namespace CALTAVIA.Unity {
    public class ScaleAnimation : AnimationBase<Vector2> {
        public interface IScaleAnimationTarget : IAnimationTarget {
            Vector2 LocalScale { get; set; }
        }

        private IScaleAnimationTarget valueTarget;
        private UIButtonScale buttonScale;

        /// <summary>
        /// A single from and to value applies to both axes; for example, 0.5 becomes (0.5,0.5).
        /// </summary>
        public static ScaleAnimation Scale(GameObject target, float from, float to, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear, bool disableAfterAnim = false) {
            return new ScaleAnimation((IScaleAnimationTarget)new UIWidgetAnimationTarget(target), new Vector2(from, from), new Vector2(to, to), duration, delay, curve);
        }

        public static ScaleAnimation Scale(IScaleAnimationTarget target, float from, float to, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear) {
            return new ScaleAnimation(target, new Vector2(from, from), new Vector2(to, to), duration, delay, curve);
        }

        public ScaleAnimation(GameObject target, UIAnimationItem item, Vector2 scaleFrom, Vector2 scaleTo)
            : this((IScaleAnimationTarget)new UIWidgetAnimationTarget(target), scaleFrom, scaleTo, item.duration, 0f, item.curve) {
        }

        public ScaleAnimation(Component target, Vector2 scaleFrom, Vector2 scaleTo, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
            : this(target.gameObject, scaleFrom, scaleTo, duration, delay, curve) {
        }

        public ScaleAnimation(GameObject target, Vector2 scaleFrom, Vector2 scaleTo, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
            : this((IScaleAnimationTarget)new UIWidgetAnimationTarget(target), scaleFrom, scaleTo, duration, delay, curve) {
        }

        public ScaleAnimation(IScaleAnimationTarget target, Vector2 scaleFrom, Vector2 scaleTo, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
            : base(target, scaleFrom, scaleTo, duration, delay, curve) {
            this.valueTarget = target;
        }

        public override AnimationBase SetTarget(IAnimationTarget t) {
            this.valueTarget = t as IScaleAnimationTarget;
            return base.SetTarget(t);
        }

        protected override Vector2 Value {
            get {
                // Without a scale target, Value reads (1,1) and writes are ignored.
                return this.valueTarget != null ? this.valueTarget.LocalScale : Vector2.one;
            }

            set {
                if ( this.valueTarget != null) {
                    this.valueTarget.LocalScale = value;
                }
            }
        }

        protected override void OnPrepare() {
            this.buttonScale = this.target.GetComponent<UIButtonScale>();
            // buttonScale is kept only when this animation disabled it. OnFinish then re-enables
            // just that component, and one that was already disabled stays disabled.
            if (this.buttonScale != null && this.buttonScale.enabled) {
                this.buttonScale.enabled = false;
            } else {
                this.buttonScale = null;
            }

            base.OnPrepare();
        }

        protected override Vector2 Evaluate(float factor) {
            Vector2 value = this.fromValue + (this.toValue - this.fromValue) * ApplyCurve(factor);
            // Scaling is per axis. Example: with from (1,1), to (0,0) and a curved factor of 0.5,
            // value is (0.5,0.5). With an origin of (2,1) the result is (1,0.5).
            return new Vector2(this.originValue.x * value.x, this.originValue.y * value.y);
        }


        protected override void OnFinish() {
            base.OnFinish();
            if ( this.buttonScale != null) {
                this.buttonScale.enabled = true;
            }
        }
    }
}
