/*
 * Moves a target by offsets given in a relative space. The target converts these to local offsets
 * when the animation starts. The direction-based constructor sets one end to half the distance
 * along the chosen axis and leaves the other end at zero. Moving in therefore ends at the original
 * position, and moving out starts from it.
 */
using UnityEngine;

namespace CALTAVIA.Unity {
    public class MoveRelativeAnimation : MoveAnimation {
        private readonly Vector2 relativeFrom;
        private readonly Vector2 relativeTo;

        /// <summary>
        /// The item's weight is used as the relative distance.
        /// </summary>
        public MoveRelativeAnimation(GameObject target, UIAnimationItem item, bool moveIn)
            : this(target, item.direction, moveIn, item.weight, item.duration, 0f, item.curve) {
        }

        public MoveRelativeAnimation(GameObject target, PredefinedDirection direction, bool moveIn, float distance, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
            : this(target, Vector2.zero, Vector2.zero, duration, delay, curve) {
            // Example: ToRight with moveIn and a distance of 2 gives a relativeFrom of (-1,0) and
            // a relativeTo of zero. The element starts one unit left and slides right into place.
            // Moving out gives a relativeTo of (1,0) instead. A direction not listed leaves both
            // ends zero, so there is no motion.
            switch (direction) {
                case PredefinedDirection.ToRight:
                    if ( moveIn) {
                        this.relativeFrom = new Vector2(-0.5f * distance, 0f);
                    } else {
                        this.relativeTo = new Vector2(0.5f * distance, 0f);
                    }
                    break;
                case PredefinedDirection.ToLeft:
                    if ( moveIn) {
                        this.relativeFrom = new Vector2(0.5f * distance, 0f);
                    } else {
                        this.relativeTo = new Vector2(-0.5f * distance, 0f);
                    }
                    break;
                case PredefinedDirection.ToUp:
                    if ( moveIn) {
                        this.relativeFrom = new Vector2(0f, -0.5f * distance);
                    } else {
                        this.relativeTo = new Vector2(0f, 0.5f * distance);
                    }
                    break;
                case PredefinedDirection.ToDown:
                    if ( moveIn) {
                        this.relativeFrom = new Vector2(0f, 0.5f * distance);
                    } else {
                        this.relativeTo = new Vector2(0f, -0.5f * distance);
                    }
                    break;
            }
        }

        public MoveRelativeAnimation(GameObject target, Vector2 relativeFrom, Vector2 relativeTo, float duration = 0.3f, float delay = 0f, Curve curve = Curve.Linear)
            : base(target, Vector2.zero, Vector2.zero, duration, delay, curve) {
            this.relativeFrom = relativeFrom;
            this.relativeTo = relativeTo;
        }

        /// <summary>
        /// The conversion runs after base.OnStart, using the target's conversion as it stands then.
        /// ComponentAnimationTarget's default conversion returns the offset unchanged.
        /// </summary>
        protected override void OnStart() {
            base.OnStart();
            if ( this.target is MoveAnimation.IMoveAnimationTarget) {
                IMoveAnimationTarget moveTarget = this.target as IMoveAnimationTarget;
                this.fromValue = moveTarget.RelativeOffsetToLocalOffset(this.relativeFrom);
                this.toValue = moveTarget.RelativeOffsetToLocalOffset(this.relativeTo);
            }
        }
    }
}
