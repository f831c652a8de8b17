/*
 * Moves a target's local 2D position by an offset that runs from offsetFrom to offsetTo. The
 * offset is added to the position recorded at start (originValue). GameObject constructors wrap
 * the object in a UIWidgetAnimationTarget. The base class calls Evaluate and writes the result
 * through Value into the target's LocalPosition.
 */
using UnityEngine;

namespace CALTAVIA.Unity {
    public class MoveAnimation : AnimationBase<Vector2> {
        public interface IMoveAnimationTarget : IAnimationTarget {
            Vector2 LocalPosition { get; set; }

            /// <summary>
            /// 将相对坐标偏移量转换为本地坐标偏移量
            /// </summary>
            Vector2 RelativeOffsetToLocalOffset(Vector2 offset);
        }
        
        private IMoveAnimationTarget valueTarget;
        private bool hasButtonOffsetAndEnabled;

        public MoveAnimation(Component target, Vector2 offsetFrom, Vector2 offsetTo, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
            : this(target.gameObject, offsetFrom, offsetTo, duration, delay, curve) {
        }

        public MoveAnimation(GameObject target, Vector2 offsetFrom, Vector2 offsetTo, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
                : this((IMoveAnimationTarget)new UIWidgetAnimationTarget(target), offsetFrom, offsetTo, duration, delay, curve) {
        }

        public MoveAnimation(IMoveAnimationTarget target, Vector2 offsetFrom, Vector2 offsetTo, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
            : base(target, offsetFrom, offsetTo, duration, delay, curve) {
            this.valueTarget = target;
        }

        /// <summary>
        /// A target without IMoveAnimationTarget leaves valueTarget null. Value then reads zero and
        /// ignores writes, and Evaluate returns originValue.
        /// </summary>
        public override AnimationBase SetTarget(IAnimationTarget t) {
            this.valueTarget = t as IMoveAnimationTarget;
            return base.SetTarget(t);
        }

        protected override Vector2 Value {
            get {
                return this.valueTarget != null ? this.valueTarget.LocalPosition : Vector2.zero;
            }

            set {
                if ( this.valueTarget != null) {
                    this.valueTarget.LocalPosition = value;
                }
            }
        }
        
        protected override Vector2 Evaluate(float factor) {
            if (this.valueTarget != null) {
                // Example: with from (0,0), to (100,0) and a curved factor of 0.5, the offset is
                // (50,0). With an origin of (10,20) the result is (60,20).
                Vector2 offset = this.fromValue + (this.toValue - this.fromValue) * ApplyCurve(factor);
                return this.originValue + offset;
            } else {
                return this.originValue;
            }
        }
    }
}
