/*
 * Tweens a target's Z rotation from 0 to the given angle, relative to the base class's
 * originValue. Evaluate maps the curved progress factor to an offset between fromValue and
 * toValue. The Value setter then writes that offset plus originValue to the target's RotateZ.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class RotateAnimation : CALTAVIA.Unity.AnimationBase<float>
    {
        public interface IRotateAnimationTarget : CALTAVIA.Unity.IAnimationTarget
        {
            float RotateZ { get; set; }
        }

        RotateAnimation.IRotateAnimationTarget valueTarget;

        public static RotateAnimation Rotate(GameObject target, float angle, float duration = 0.3f)
        {
            return new RotateAnimation(new CALTAVIA.Unity.UIWidgetAnimationTarget(target), angle, duration);
        }

        public RotateAnimation(GameObject target, float angle, float duration = 0.3f, float delay = 0, CALTAVIA.Unity.Curve curve = CALTAVIA.Unity.Curve.Linear)
            : this(new CALTAVIA.Unity.UIWidgetAnimationTarget(target), angle, duration, delay, curve)
        {

        }

        /// <summary>
        /// The base animation runs from 0 to angle, so the angle is an amount of rotation rather
        /// than an absolute heading.
        /// </summary>
        public RotateAnimation(RotateAnimation.IRotateAnimationTarget target, float angle, float duration = 0.3f, float delay = 0,CALTAVIA.Unity.Curve curve = CALTAVIA.Unity.Curve.Linear)
            : base(target, 0, angle, duration, delay, curve)
        {
            valueTarget = target;
        }

        public override CALTAVIA.Unity.AnimationBase SetTarget(CALTAVIA.Unity.IAnimationTarget t)
        {
            // A target that is not an IRotateAnimationTarget becomes null here, and the Value
            // setter then skips every write.
            valueTarget = t as RotateAnimation.IRotateAnimationTarget;
            return base.SetTarget(t);
        }

        protected override float Value
        {
            get
            {
                return valueTarget.RotateZ;
            }
            set
            {
                // For example, with an originValue of 30 and an evaluated offset of 45, RotateZ
                // becomes 75.
                if(valueTarget != null)
                    valueTarget.RotateZ = value + originValue;
            }
        }

        protected override float Evaluate(float factor)
        {
            // With fromValue 0 and toValue 90, a curved factor of 0.5 gives 45.
            return fromValue + (toValue - fromValue) * ApplyCurve(factor);
        }
    }

}
