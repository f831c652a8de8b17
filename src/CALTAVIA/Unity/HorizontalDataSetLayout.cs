/*
 * Places DataSetLayout items in a single row. Each item that carries an IDynamicLayout component
 * is laid out itself first, moved to the running offset, and then its width is added in the chosen
 * direction. An item without that component is skipped and takes no space. The reported width is
 * the size of the run plus |InitHorizontalOffset|.
 */
using UnityEngine;
using Func = System.Func<object, object>;

namespace CALTAVIA.Unity
{
    public class HorizontalDataSetLayout : DataSetLayout
    {
        public enum LayoutOrientation { Left, Right }
        public LayoutOrientation Orientation = LayoutOrientation.Right;
        /// <summary>
        /// Signed running x. It is negative when Orientation is Left, which is why GetWidth takes
        /// its absolute value.
        /// </summary>
        private float totalHorizontalOffset = 0;

        public override float GetWidth()
        {
            return Mathf.Abs(totalHorizontalOffset) + Mathf.Abs(InitHorizontalOffset);
        }

        public override void Relayout()
        {
            // The reset comes before the guard, so an inactive layout reports only
            // |InitHorizontalOffset| as its width.
            totalHorizontalOffset = 0;
            if (!CanRelayout()) return;
            if (provider == null) return;

            var orient = Orientation == LayoutOrientation.Left ? -1 : 1;

            for (int i = 0, n = provider.Count; i < n; i++)
            {
                var item = items[i].ActualItem.GetComponent(typeof(IDynamicLayout)) as IDynamicLayout;
                if (item == null)
                {
                    continue;
                }
                else
                {
                        // The child lays itself out first so that its GetWidth reflects its own
                        // content. Example: widths 40 and 60 going Right give x = 0 and 40 and a
                        // total of 100. Going Left gives 0 and -40, a total of -100, and a
                        // reported width of 100.
                        item.Relayout();
                        item.SetHorizontalOffset(totalHorizontalOffset);
                        totalHorizontalOffset += orient * item.GetWidth();
                }
            }
        }
    }
}
