/*
 * Places the direct children of this transform side by side. Each child that has an IDynamicLayout
 * component is laid out first, moved to the running x offset, and then its width is added leftward
 * or rightward. A child without the component is skipped and takes no space. The width reported to
 * a parent layout is the absolute length of the run, so layouts of this kind can nest.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// 横向的布局方式
    /// </summary>
    public class HorizontalLayout : DynamicLayoutBase, IDynamicLayout
    {
        public enum LayoutOrientation { Left, Right }
        public LayoutOrientation Orientation = LayoutOrientation.Right;

        /// <summary>
        /// Signed end of the run from the last Relayout. It is negative when going Left.
        /// </summary>
        private float totalHorizontalOffset = 0;

        public override float GetWidth()
        {
            return Mathf.Abs(totalHorizontalOffset);
        }

        public override void Relayout()
        {
            // The reset comes before the guard, so an inactive layout reports a width of 0.
            totalHorizontalOffset = 0;
            if (!CanRelayout()) return;

            var orient = Orientation == LayoutOrientation.Left ? -1 : 1;

            // Only direct children are visited, in sibling order. Deeper descendants are handled
            // by their own nested layouts.
            for (int i = 0, n = transform.childCount; i < n; i++)
            {
                var item = transform.GetChild(i).GetComponent(typeof (IDynamicLayout)) as IDynamicLayout;
                if (item == null)
                {
                    continue;
                }
                else
                {
                        // Example: child widths 30, 0 (an inactive child) and 50 going Right give
                        // x = 0, 30 and 30 and a width of 80.
                        item.Relayout();
                        item.SetHorizontalOffset(totalHorizontalOffset);
                        totalHorizontalOffset += orient * item.GetWidth();
                }
            }
        }
    }
}
