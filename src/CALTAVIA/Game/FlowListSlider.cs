/*
 * Scrolls a flow-layout list so that one item becomes fully visible, animating the move with an
 * ease-out curve through a reused property animation. List, ListWindow and ListLayout must all be
 * set before scrolling.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// List 适用于gird  ， 该类滑动至item
    /// </summary>
    public class FlowListSlider
    {
        float coef0;
        float coef1;

        float duration;

        PropertyAnimation animation;

        public FlowListSlider()
        {
            duration = 0.6f;
        }

        public UIList List { get; set; }

        public UIPanel ListWindow { get; set; }

        public UIFlowLayout ListLayout { get; set; }

        public void SetDuration(float value)
        {
            duration = value;
        }

        /// <summary>
        /// 滑动至指定 item index
        /// </summary>
        /// <param name="index"></param>
        public void ScrollListToIndex(int index)
        {
            if (List == null || ListWindow == null || ListLayout == null)
            {
                return;
            }

            bool horizontal = (List.movement == UIScrollView.Movement.Horizontal);

            var rect = ListLayout.ItemRect(index);

            var itemStart = horizontal ? rect.x : rect.y;
            // Horizontal lists keep a negated scroll position, so the sign is flipped here and
            // flipped back when calling ScrollList.
            var windowStart = horizontal ? -List.ScrollPosition : List.ScrollPosition;

            // If the item starts before the window, the scroll aligns the item start with the
            // window start; for example, vertical position 100 and item y 40 scroll from 100 to
            // 40.
            if (windowStart > itemStart)
            {
                if (horizontal)
                {
                    ScrollList(-windowStart, -itemStart);
                }
                else
                {
                    ScrollList(windowStart, itemStart);
                }
            }
            else
            {
                float windowRange = horizontal ? ListWindow.baseClipRegion.z : ListWindow.baseClipRegion.w;
                // If the item ends past the window, the scroll aligns the item end with the window
                // end; for example, item y 300, height 50 and clip height 200 give 150, so the
                // list scrolls from 100 to 150; an item already inside causes no scroll.
                var windowEnd = horizontal ? (rect.x + rect.width - windowRange) : (rect.y + rect.height - windowRange);
                if (windowStart < windowEnd)
                {
                    if (horizontal)
                    {
                        ScrollList(-windowStart, -windowEnd);
                    }
                    else
                    {
                        ScrollList(windowStart, windowEnd);
                    }
                }
            }
        }

        private void ScrollList(float from, float to)
        {
            coef0 = from;
            coef1 = to - from;

            if (animation == null)
            {
                animation = new PropertyAnimation(ScrollList, duration, 0f, Curve.Linear);
            }
            else
            {
                // A running scroll is finished before the animation is reset for the new target.
                if (animation.State == UIAnimationState.Playing)
                {
                    animation.Finish();
                }

                animation.Reset(ScrollList, duration, 0f, Curve.Linear);
            }

            Bean<UIMan>.Instance.animationMan.AddAnim(animation);
        }

        private void ScrollList(float progress)
        {
            if (List == null)
            {
                return;
            }

            // progress*(2-progress) eases out: at 0.5 it gives 0.75, so a scroll from 100 to 150
            // is at 137.5 halfway through.
            float v = coef0 + coef1 * progress * (2f - progress);
            List.ScrollTo(v);
        }
    }
}
