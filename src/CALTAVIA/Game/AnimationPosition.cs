/*
 * Animates a Transform's world position between two points by running a scalar progress through
 * the animation base. The base is given the range 0 to 1. Evaluate shapes each progress factor
 * with the chosen curve, and the Value setter turns the result into a position by blending from
 * and to. The animation ends once Duration has passed after startTime, or as soon as the target
 * Transform is destroyed.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class AnimationPosition : AnimationBase<float>
    {
        protected Transform cachedTarget;

        protected Vector3 from;
        protected Vector3 to;

        protected float current;
        
        /// <summary>
        /// Passes null as the base target, so cachedTarget alone ties this animation to the scene
        /// object.
        /// </summary>
        public AnimationPosition(Transform target, Vector3 from, Vector3 to, float duration = 0.3f, float delay = 0f, Curve curve = Curve.SteeperEaseInOut) : base(null, 0, 1, duration, delay, curve)
        {
            cachedTarget = target;
            this.from = from;
            this.to = to;
        }

        public AnimationPosition(IAnimationTarget target, Vector3 from, Vector3 to, float duration = 0.3f, float delay = 0f, Curve curve = Curve.SteeperEaseInOut) : base(target, 0, 1, duration, delay, curve)
        {
            cachedTarget = target.GetComponent<Transform>();
            this.from = from;
            this.to = to;
        }

        protected override float Evaluate(float factor)
        {
            if (cachedTarget)
            {
                float newValue = fromValue + (toValue - fromValue) * ApplyCurve(factor);

                return newValue;
            }
            return originValue;
        }

        protected override float Value
        {
            get { return current; }
            set
            {
                current = value;
                // Vector3.Lerp clamps value to 0..1, so a progress of 0.5 lands halfway between
                // from and to.
                if (cachedTarget)
                    cachedTarget.position = Vector3.Lerp(from, to, value);
            }
        }

        protected override bool ShouldBeFinished(float time)
        {
            return cachedTarget == null || time - startTime > Duration;
        }
    }
}
