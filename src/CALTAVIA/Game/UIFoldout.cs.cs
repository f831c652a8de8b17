/*
 * Works as an accordion over a column of headers, where only the content panel of currentIndex is
 * open. Every update it stacks the headers downward from the widget's top edge and leaves
 * contentHeight of room under the open header. Only on the frame where currentIndex differs from
 * preIndex does it tween the headers to their new positions, clip the old panel closed and clip
 * the new one open.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class UIFoldout : UIWidget
    {

        public Transform[] headerView;
        public int currentIndex = 0;
        public UIPanel[] contentView;
        public float yFromTop = 30f;
        public float gap = 40f;
        public float duration = 0.1f;

        public float contentHeight = 500f;

        public float headerHeight = 200f;
        /// <summary>
        /// Starts at -1, so the first update always lays out the headers and opens a panel without
        /// closing one.
        /// </summary>
        private int preIndex = -1;

        protected override void OnInit()
        {
            base.OnInit();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
            float index = 0f;
            // Finds the header start y relative to the pivot. For a Center pivot with height 600
            // and yFromTop 30, the start is 300 - 30 = 270.
            if (mPivot == UIWidget.Pivot.Center || mPivot == UIWidget.Pivot.Left || mPivot == UIWidget.Pivot.Right)
            {
                index = (height / 2 - yFromTop);

            }
            else if (mPivot == UIWidget.Pivot.Top || mPivot == UIWidget.Pivot.TopLeft || mPivot == UIWidget.Pivot.TopRight)
            {
                index = -yFromTop;
            }
            else
            {
                index = (height - yFromTop);

            }
            for (int i = 0; i < headerView.Length; i++)
            {
                Vector3 targetPos = new Vector3(headerView[i].localPosition.x, index, headerView[i].localPosition.z);
                if (currentIndex != preIndex)
                    TweenPosition.Begin(headerView[i].gameObject, duration, targetPos);
                // Each header steps down by headerHeight plus gap, so header 1 goes from 270 to
                // 30. If header 0 is open, contentHeight is also subtracted and header 1 lands at
                // -470.
                index -= headerHeight;
                index -= gap;
                if (i == currentIndex)
                {
                    index -= contentHeight;
                }
            }

            if (currentIndex != preIndex)
            {
                // FoldIn must run before preIndex is overwritten, because it closes the panel that
                // preIndex still names.
                FoldIn();
                preIndex = currentIndex;
                FoldOut();
            }
        }

        private void FoldIn()
        {
            if (preIndex != -1)
                TweenClip.Begin(contentView[preIndex].gameObject, duration, TweenClip.Direction.Btm2Top, false);
        }

        private void FoldOut()
        {
            // contentView needs an entry at currentIndex.
            TweenClip.Begin(contentView[currentIndex].gameObject, duration, TweenClip.Direction.Top2Btm, true);
        }
    }
}
