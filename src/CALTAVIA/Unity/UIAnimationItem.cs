using System;
using UnityEngine;

namespace CALTAVIA.Unity {
    /// <summary>
    /// One step of a UIAnimation collection: which predefined animation plays on which object
    /// (the UIAnimation's own object when none is set), when it begins against the step before,
    /// and its direction, duration, curve and weight (a distance or scale factor). A sub animation
    /// plays the collection called name on the target's own UIAnimation; a custom predefined one
    /// plays the predefined collection called name.
    /// </summary>
    [Serializable]
    public class UIAnimationItem {
        public PredefinedAnimation animation;
        public GameObject target;
        public AnimationStartCondition startCondition;
        public PredefinedDirection direction;
        public float duration = AnimationConst.DURATION_MODRATE;
        public Curve curve = Curve.Linear;
        public float weight = 1f;
        public string name;

        /// <summary>
        /// Null for the kinds nothing here plays (Unity animations, rotation) and for a sub or
        /// predefined collection that is not found or not allowed (recursive false).
        /// </summary>
        public AnimationBase CreateAnimation(UIAnimation owner, bool recursive) {
            GameObject go = target != null ? target : owner.gameObject;
            switch (animation) {
                case PredefinedAnimation.FlyIn: return new MoveOffScreenAnimation(go, this, true);
                case PredefinedAnimation.FlyOut: return new MoveOffScreenAnimation(go, this, false);
                case PredefinedAnimation.FadeIn: return new FadeAnimation(go, this, 0f, 1f);
                case PredefinedAnimation.FadeOut: return new FadeAnimation(go, this, 1f, 0f).SetDisableAfterAnim(true).SetResetToOriginalAfterAnim(true);
                case PredefinedAnimation.Show: return new VisibilityAnimation(new UIWidgetAnimationTarget(go), true, duration);
                case PredefinedAnimation.Hide: return new VisibilityAnimation(new UIWidgetAnimationTarget(go), false, duration);
                case PredefinedAnimation.MoveIn: return new MoveRelativeAnimation(go, this, true);
                case PredefinedAnimation.MoveOut: return new MoveRelativeAnimation(go, this, false);
                case PredefinedAnimation.FloatIn: return new ParallelAnimation(new MoveRelativeAnimation(go, this, true), new FadeAnimation(go, this, 0f, 1f));
                case PredefinedAnimation.FloatOut: return new ParallelAnimation(new MoveRelativeAnimation(go, this, false), new FadeAnimation(go, this, 1f, 0f)).SetDisableAfterAnim(true).SetResetToOriginalAfterAnim(true);
                case PredefinedAnimation.ScaleIn: return new ScaleAnimation(go, this, Vector2.zero, Vector2.one);
                case PredefinedAnimation.ScaleOut: return new ScaleAnimation(go, this, Vector2.one, Vector2.zero).SetDisableAfterAnim(true).SetResetToOriginalAfterAnim(true);
                case PredefinedAnimation.ScaleUp: return new ScaleAnimation(go, this, Vector2.one * weight, Vector2.one);
                case PredefinedAnimation.ScaleDown: return new ScaleAnimation(go, this, Vector2.one, Vector2.one * weight);
                case PredefinedAnimation.ScaleUpFadeIn: return new ParallelAnimation(new ScaleAnimation(go, this, Vector2.one * weight, Vector2.one), new FadeAnimation(go, this, 0f, 1f));
                case PredefinedAnimation.ScaleDownFadeIn: return new ParallelAnimation(new ScaleAnimation(go, this, Vector2.one / weight, Vector2.one), new FadeAnimation(go, this, 0f, 1f));
                case PredefinedAnimation.ScaleUpFadeOut: return new ParallelAnimation(new ScaleAnimation(go, this, Vector2.one, Vector2.one / weight), new FadeAnimation(go, this, 1f, 0f)).SetDisableAfterAnim(true).SetResetToOriginalAfterAnim(true);
                case PredefinedAnimation.ScaleDownFadeOut: return new ParallelAnimation(new ScaleAnimation(go, this, Vector2.one, Vector2.one * weight), new FadeAnimation(go, this, 1f, 0f)).SetDisableAfterAnim(true).SetResetToOriginalAfterAnim(true);
                case PredefinedAnimation.SubAnimation:
                    if (!recursive) return null;
                    UIAnimation sub = go.GetComponent<UIAnimation>();
                    return sub != null && sub != owner ? sub.CreateAnimation(AnimationPlayCondition.Custom, name) : null;
                case PredefinedAnimation.CustomPredefined:
                    UIAnimationCollection col = owner.GetCustomPredefinedAnimation(name);
                    return col != null ? col.CreateWindowAnimation(owner, false) : null;
                default:
                    return null;
            }
        }
    }
}
