/*
 * Base for animations that group child animations. Setting the target, the disable, reset and skip
 * flags, and the speed factor is forwarded to each non-null child and then applied to the group.
 * Finish finishes the group and then each child. The group counts as finished only once every
 * non-null child has reached Finished, whatever time is passed in. Null entries and a null array
 * are skipped throughout.
 */
using UnityEngine;

namespace CALTAVIA.Unity {
    public abstract class MultiAnimation : AnimationBase {
        public AnimationBase[] anims;

        protected MultiAnimation(params AnimationBase[] anims) {
            this.anims = anims;
            // The group starts with no delay of its own; children keep the delays they were built
            // with.
            this.originDelay = 0f;
        }

        public override AnimationBase SetTarget(IAnimationTarget t) {
            if (this.anims != null) {
                for (int i = 0; i < this.anims.Length; i++) {
                    if (this.anims[i] != null) {
                        this.anims[i].SetTarget(t);
                    }
                }
            }
            return base.SetTarget(t);
        }

        public override void Finish() {
            base.Finish();
            if (this.anims != null) {
                for (int i = 0; i < this.anims.Length; i++) {
                    if (this.anims[i] != null) {
                        this.anims[i].Finish();
                    }
                }
            }
        }

        /// <summary>
        /// Example: with three children, two Finished and one still running, this returns false. An
        /// empty or null array returns true at once.
        /// </summary>
        protected override bool ShouldBeFinished(float time) {
            if (this.anims != null) {
                for (int i = 0; i < this.anims.Length; i++) {
                    if (this.anims[i] != null &&
                        this.anims[i].State != UIAnimationState.Finished) {
                        return false;
                    }
                }
            }

            return true;
        }

        public override AnimationBase SetDisableAfterAnim(bool disable, bool recursive = true) {
            // With recursive false, only the group's own flag changes. Children are always called
            // with recursive true, so nested groups pass the setting all the way down.
            if (this.anims != null & recursive) {
                for (int i = 0; i < this.anims.Length; i++) {
                    if (this.anims[i] != null) {
                        this.anims[i].SetDisableAfterAnim(disable, true);
                    }
                }
            }
            return base.SetDisableAfterAnim(disable, recursive);
        }

        public override AnimationBase SetResetToOriginalAfterAnim(bool reset, bool recursive = true) {
            if (this.anims != null && recursive) {
                for (int i = 0; i < this.anims.Length; i++) {
                    if (this.anims[i] != null) {
                        this.anims[i].SetResetToOriginalAfterAnim(reset, true);
                    }
                }
            }
            return base.SetResetToOriginalAfterAnim(reset, recursive);
        }

        public override AnimationBase SetSkipIfTargetDisabled(bool skip, bool recursive = true) {
            if (this.anims != null && recursive) {
                for (int i = 0; i < this.anims.Length; i++) {
                    if (this.anims[i] != null) {
                        this.anims[i].SetSkipIfTargetDisabled(skip, true);
                    }
                }
            }
            return base.SetSkipIfTargetDisabled(skip, recursive);
        }

        /// <summary>
        /// The speed factor always reaches the children; there is no recursion flag here.
        /// </summary>
        public override AnimationBase SetSpeedFactor(float speedFactor) {
            if (this.anims != null) {
                for (int i = 0; i < this.anims.Length; i++) {
                    if (this.anims[i] != null) {
                        this.anims[i].SetSpeedFactor(speedFactor);
                    }
                }
            }
            return base.SetSpeedFactor(speedFactor);
        }

        /// <summary>
        /// Resets each child only; the group's own base ResetToOriginalValue is not called.
        /// </summary>
        public override void ResetToOriginalValue() {
            if (this.anims != null) {
                for (int i = 0; i < this.anims.Length; i++) {
                    if (this.anims[i] != null) {
                        this.anims[i].ResetToOriginalValue();
                    }
                }
            }
        }
    }
}
