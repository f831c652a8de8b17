using System;
using System.Collections.Generic;

namespace CALTAVIA.Unity {
    /// <summary>
    /// A named set of animation steps that a UIAnimation plays under one condition (show, hide,
    /// custom …). Each step begins with the whole, after the step before ends, or when it begins,
    /// as its start condition says.
    /// </summary>
    [Serializable]
    public class UIAnimationCollection {
        public string name;
        public AnimationPlayCondition playCondition;
        public UIAnimationItem[] items;

        /// <summary>
        /// With recursive, a step may play a sub animation of a child's own UIAnimation.
        /// </summary>
        public WindowAnimation CreateWindowAnimation(UIAnimation owner, bool recursive) {
            List<AnimationBase> anims = new List<AnimationBase>();
            AnimationBase prev = null;
            for (int i = 0; items != null && i < items.Length; i++) {
                UIAnimationItem item = items[i];
                AnimationBase anim = item != null ? item.CreateAnimation(owner, recursive) : null;
                if (anim == null) continue;
                if (prev != null && item.startCondition != AnimationStartCondition.FromTheVeryBeginning)
                    anim.SetPrevAnimation(prev, item.startCondition == AnimationStartCondition.WhenPrevAnimationBegins);
                anims.Add(anim);
                prev = anim;
            }
            return new WindowAnimation(anims.ToArray());
        }
    }
}
