/*
 * Starts all children together. At init, each non-null child with no predecessor is chained to
 * this group and registered with UIAnimationMan.
 */
using UnityEngine;

namespace CALTAVIA.Unity {
    public class ParallelAnimation : MultiAnimation {
        public ParallelAnimation(params AnimationBase[] anims)
            : base(anims) {
        }

        protected override void OnInit() {
            base.OnInit();
            if (this.anims != null) {
                for (int i = 0; i < this.anims.Length; i++) {
                    if (this.anims[i] != null) {
                        // A child that already has a predecessor keeps it, so it follows that
                        // animation instead of the group.
                        if (!this.anims[i].HasPrevAnimation()) {//自己没有前置动画
                            this.anims[i].SetPrevAnimation(this, true);
                        }
                        UIAnimationMan.Instance.AddAnim(this.anims[i]);
                    }
                }
            }
        }
    }
}
