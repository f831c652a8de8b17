/*
 * Fades a UI element's alpha between two multiples of the alpha it had when the animation started,
 * through a target that exposes Alpha. Factory methods and constructors wrap a GameObject in a
 * UIRectAnimationTarget. The base AnimationBase<float> steps the factor, Evaluate turns it into an
 * alpha, and the Value setter writes that alpha back. At start, UIRendererDepth components on the
 * target are switched off. At finish they are switched back on, and any UIButtonColor takes the
 * final alpha into its default color.
 */
using UnityEngine;

namespace CALTAVIA.Unity {
    public class FadeAnimation : AnimationBase<float> {
        public interface IFadeAnimationTarget : IAnimationTarget {
            float Alpha { get; set; }
        }

        private IFadeAnimationTarget valueTarget;
        private UIButtonColor buttonColor;
        private UIRendererDepth[] rendererDepths;

        public static FadeAnimation FadeIn(GameObject target, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear) {
            return new FadeAnimation(target, 0f, 1f, duration, delay, curve);
        }

        /// <summary>
        /// Fading out runs the relative alpha from 1 to 0. The target is also set to be disabled
        /// and reset to its original value afterwards, in both cases recursively. FadeIn leaves
        /// those settings as they are.
        /// </summary>
        public static FadeAnimation FadeOut(GameObject target, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear) {
            FadeAnimation anim = new FadeAnimation(target, 1f, 0f, duration, delay, curve);
            anim.SetDisableAfterAnim(true, true);
            anim.SetResetToOriginalAfterAnim(true, true);
            return anim;
        }

        public static FadeAnimation FadeIn(UIRectAnimationTarget target, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear) {
            return new FadeAnimation((IFadeAnimationTarget)target, 0f, 1f, duration, delay, curve);
        }

        public static FadeAnimation FadeOut(UIRectAnimationTarget target, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear) {
            FadeAnimation anim = new FadeAnimation((IFadeAnimationTarget)target, 1f, 0f, duration, delay, curve);
            anim.SetDisableAfterAnim(true, true);
            anim.SetResetToOriginalAfterAnim(true, true);
            return anim;
        }

        /// <summary>
        /// The relative values multiply the alpha read at start (originValue); they are not
        /// absolute alphas. Here the delay is 0, and the duration and curve come from the item.
        /// </summary>
        public FadeAnimation(GameObject target, UIAnimationItem item, float alphaRelativeFrom, float alphaRelativeTo)
            : this((IFadeAnimationTarget)new UIRectAnimationTarget(target), alphaRelativeFrom, alphaRelativeTo, item.duration, 0f, item.curve) {
        }

        public FadeAnimation(Component target, float alphaRelativeFrom, float alphaRelativeTo, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
            : this(target.gameObject, alphaRelativeFrom, alphaRelativeTo, duration, delay, curve) {
        }

        public FadeAnimation(GameObject target, float alphaRelativeFrom, float alphaRelativeTo, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
            : this((IFadeAnimationTarget)new UIRectAnimationTarget(target), alphaRelativeFrom, alphaRelativeTo, duration, delay, curve) {
        }

        public FadeAnimation(IFadeAnimationTarget target, float alphaRelativeFrom, float alphaRelativeTo, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
            : base(target, alphaRelativeFrom, alphaRelativeTo, duration, delay, curve) {
            this.valueTarget = target;
        }

        /// <summary>
        /// Keeps valueTarget in step with the base target. A target without IFadeAnimationTarget
        /// leaves valueTarget null, so Value reads 1 and ignores writes.
        /// </summary>
        public override AnimationBase SetTarget(IAnimationTarget t) {
            this.valueTarget = t as IFadeAnimationTarget;
            return base.SetTarget(t);
        }

        protected override float Value {
            get {
                return this.valueTarget != null ? this.valueTarget.Alpha : 1f;
            }

            set {
                if ( this.valueTarget != null) {
                    // Alpha is floored at 0.08, so a fade to 0 ends at 0.08 rather than fully
                    // transparent. For example, a computed 0.02 is written as 0.08.
                    this.valueTarget.Alpha = Mathf.Max(0.08f, value);
                }
            }
        }

        protected override void OnStart() {
            base.OnStart();
            if (this.target != null) {
                this.buttonColor = this.target.GetComponent<UIButtonColor>();
                // Collects UIRendererDepth on the object itself and on active children only
                // (includeSelf true, includeInactive false). These stay inactive until OnFinish.
                this.rendererDepths = this.target.GetComponentsInChildren<UIRendererDepth>(true, false);
            }
            if (this.rendererDepths != null) {
                for (int i = 0; i < this.rendererDepths.Length; i++) {
                    this.rendererDepths[i].SetActiveEx(false);
                }
            }
        }

        protected override float Evaluate(float factor) {
            if (this.valueTarget != null) {
                // Example: with from 1, to 0 and a curved factor of 0.25, value is 0.75. With an
                // originValue of 0.8 the result is 0.6.
                float value = this.fromValue + (this.toValue - this.fromValue) * ApplyCurve(factor);
                return this.originValue * value;
            } else {
                return this.originValue;
            }
        }


        protected override void OnFinish() {
            base.OnFinish();
            if (this.buttonColor != null) {
                Color color = this.buttonColor.defaultColor;
                // Copies the alpha just reached into the button's default color, keeping its RGB,
                // so the button's resting color matches the faded alpha.
                this.buttonColor.defaultColor = new Color(color.r, color.g, color.b, this.Value);
            }

            if (this.rendererDepths != null) {
                for (int i = 0; i < this.rendererDepths.Length; i++) {
                    this.rendererDepths[i].SetActiveEx(true);
                }
            }
        }
    }
}
