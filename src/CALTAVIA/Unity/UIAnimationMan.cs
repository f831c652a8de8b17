using System.Collections.Generic;

namespace CALTAVIA.Unity {
    /// <summary>
    /// Runs the UI animations: Tick steps every added animation once and drops the finished ones.
    /// </summary>
    public class UIAnimationMan : Singleton<UIAnimationMan> {
        private readonly List<AnimationBase> anims = new List<AnimationBase>();

        /// <summary>
        /// True while any added animation has not finished.
        /// </summary>
        public bool IsInAnim {
            get { return this.anims.Count > 0; }
        }

        public void AddAnim(AnimationBase anim) {
            if (anim != null && !this.anims.Contains(anim)) {
                this.anims.Add(anim);
            }
        }

        /// <summary>
        /// Drops the animation without finishing it; animations chained to it no longer wait for
        /// it.
        /// </summary>
        public void RemoveAnim(AnimationBase anim) {
            if (anim == null) return;
            this.anims.Remove(anim);
            for (int i = 0; i < this.anims.Count; i++) {
                if (this.anims[i].PrevAnimation == anim) {
                    ResetPrevAnim(this.anims[i]);
                }
            }
        }

        /// <summary>
        /// Whether the animation it is chained to lets this one begin.
        /// </summary>
        public bool CanPrepareForPlay(AnimationBase anim) {
            return anim.IsPrevAnimationDone();
        }

        public void ResetPrevAnim(AnimationBase anim) {
            anim.SetPrevAnimation(null);
        }

        public void Tick() {
            // Animations added while ticking (the children of a group) are ticked in this pass too.
            for (int i = 0; i < this.anims.Count; i++) {
                this.anims[i].Tick();
            }
            this.anims.RemoveAll(anim => anim.State == UIAnimationState.Finished);
        }

        /// <summary>
        /// A logout drops every running animation.
        /// </summary>
        public void OnUserLogout() {
            this.anims.Clear();
        }
    }
}
