/*
 * Moves a target in from off screen, or out to off screen, along a predefined direction. Both
 * offsets start at zero. At prepare, the target supplies its off-screen position, scaled by
 * distanceWeight. For moving in, that position becomes fromValue; for moving out, it becomes
 * toValue. The other end stays zero, so the element starts or ends at its original position. A
 * target that does not implement IMoveOffScreenAnimationTarget keeps both offsets at zero and does
 * not move.
 */
using UnityEngine;

namespace CALTAVIA.Unity {
    public class MoveOffScreenAnimation : MoveAnimation {
        public interface IMoveOffScreenAnimationTarget : MoveAnimation.IMoveAnimationTarget {
            Vector2 GetOffScreenPosition(bool moveIn, PredefinedDirection direction);
        }

        private readonly PredefinedDirection direction;
        private readonly bool moveIn;

        public MoveOffScreenAnimation(GameObject target, UIAnimationItem item, bool moveIn)
            : this(target, item.direction, moveIn, item.duration, 0f, item.curve) {
            // The item's weight scales how far off screen the element starts or ends.
            distanceWeight = item.weight;
        }

        /// <summary>
        /// Stays 1 unless the UIAnimationItem constructor overrides it.
        /// </summary>
        private readonly float distanceWeight = 1f;

        public MoveOffScreenAnimation(IMoveOffScreenAnimationTarget target, PredefinedDirection direction, bool moveIn, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
            : base((MoveAnimation.IMoveAnimationTarget)target, Vector2.zero, Vector2.zero, duration, delay, curve) {
            this.direction = direction;
            this.moveIn = moveIn;
        }

        public MoveOffScreenAnimation(GameObject target, PredefinedDirection direction, bool moveIn, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
            : base((MoveAnimation.IMoveAnimationTarget)new UIWidgetAnimationTarget(target), Vector2.zero, Vector2.zero, duration, delay, curve) {
            this.direction = direction;
            this.moveIn = moveIn;
        }

        /// <summary>
        /// The off-screen position is taken at prepare time, not at construction, so it reflects
        /// the target as it is when the animation is prepared. The offsets are set before
        /// base.OnPrepare runs.
        /// </summary>
        protected override void OnPrepare() {
            if ( this.target is IMoveOffScreenAnimationTarget) {
                Vector2 offScreen = ((IMoveOffScreenAnimationTarget)this.target).GetOffScreenPosition(this.moveIn, this.direction);
                if ( this.moveIn) {
                    this.fromValue = offScreen * distanceWeight;
                } else {
                    this.toValue = offScreen * distanceWeight;
                }
            }
            
            base.OnPrepare();
        }
    }
}
