/*
 * Animates a Transform's local scale the same way the position animation does. A 0-to-1 progress
 * from the animation base is shaped by the curve in Evaluate, the Value setter turns it into a
 * scale, and a destroyed target ends the animation early.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class AnimationScale : AnimationBase<float>
    {
        protected Transform cachedTarget;

        protected Vector3 from;
        protected Vector3 to;

        protected float current;
        
        public AnimationScale(Transform target, Vector3 from, Vector3 to, float duration = 0.3f, float delay = 0f, Curve curve = Curve.SteeperEaseInOut)
            : base(null, 0, 1, duration, delay, curve)
        {
            cachedTarget = target;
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
                if (cachedTarget)
                    cachedTarget.localScale = Vector3.Slerp(from, to, value);
            }
        }

        protected override bool ShouldBeFinished(float time)
        {
            return cachedTarget == null || time - startTime > Duration;
        }
    }
}
