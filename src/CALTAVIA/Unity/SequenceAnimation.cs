/*
 * Plays children one after another. At init, each non-null child is chained to the previous
 * non-null child, the first to the group itself, and registered with UIAnimationMan. The second
 * argument is true only for index 0, so if that entry is null no child receives true.
 */
using UnityEngine;

namespace CALTAVIA.Unity {
    public class SequenceAnimation : MultiAnimation {
        private int curPlayingAnimIndex;
        private AnimationBase curPlayingAnim;

        public SequenceAnimation(params AnimationBase[] anims)
            : base(anims) {
        }

        protected override void OnInit() {
            base.OnInit();
            if (this.anims != null) {
                AnimationBase prevAnim = this;
                for (int i = 0; i < this.anims.Length; i++) {
                    if (this.anims[i] != null) {
                        this.anims[i].SetPrevAnimation(prevAnim, i == 0);
                        UIAnimationMan.Instance.AddAnim(this.anims[i]);
                        prevAnim = this.anims[i];
                    }
                }
            }
        }
    }
}
