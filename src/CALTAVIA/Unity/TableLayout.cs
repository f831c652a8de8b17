/*
 * Places a data set's item views in one column, going down or up from the layout's origin, and
 * reports their total height to enclosing layouts. Rows either share a fixed CellHeight, so the
 * height follows from the item count alone, or each takes its item's own Height plus
 * VerticalPadding.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    public class TableLayout : DataSetLayout, IDynamicLayout
    {
        public enum LayoutOrientation
        {
            Up,
            Down
        }

        /// <summary>
        /// 布局方向
        /// </summary>
        public LayoutOrientation Orientation = LayoutOrientation.Down;

        /// <summary>
        /// 单元格高度
        /// </summary>
        public float CellHeight = 0;

        public float VerticalPadding = 5;
        /// <summary>
        /// 是否单元格大小固定，固定大小的情况下，不遍历子item，默认为固定
        /// </summary>
        public bool FixedCellHeight = true;

        /// <summary>
        /// 获取子显示对象的竖直跨度
        /// </summary>
        /// <returns></returns>
        public override float GetHeight()
        {
            // 如果Layout没有被显示，那么返回跨度为0
            if (!this.CanRelayout()) return 0;

            if (FixedCellHeight)
            {
                int count = 0;
                if (provider != null)
                   count = provider.Count;

                // For example, 4 items with CellHeight 30 and InitVerticalOffset -10 give 4 * 30 +
                // 10 = 130.
                return count * CellHeight + Mathf.Abs(InitVerticalOffset);
            }
            else
            {
                float count = 0;
                for (int i = 0, len = provider != null ? provider.Count : 0; i < len; i++)
                {
                    // Items without a created view are skipped. Padding is added after every
                    // counted item, including the last.
                    if (items[i] != null && items[i].ActualItem != null)
                    {
                        count += items[i].ActualItem.Height;
                        count += VerticalPadding;
                    }
                }

                return count + Mathf.Abs(InitVerticalOffset);
            }

        }

        /// <summary>
        /// 重牌
        /// </summary>
        public override void Relayout()
        {
            // 如果Layout没有被显示，那么不需要重牌
            if (!this.CanRelayout()) return;
            if (provider == null)
                return;


            // Down stacks rows toward negative y, and Up toward positive y.
            int dir = Orientation == LayoutOrientation.Down ? -1 : 1;

            if (this.FixedCellHeight)
            {
                //固定高度
                for (int i = 0, len = provider.Count; i < len; i++)
                {
                    // Row i sits at i * CellHeight in the chosen direction; for example, row 2
                    // with CellHeight 30 going Down sits at y = -60. Each of the first
                    // provider.Count items needs an ActualItem.
                    items[i].ActualItem.transform.localPosition = new Vector3(0, i * CellHeight * dir, 0);
                }
            }
            else
            {
                //高度不同
                float count = 0;
                for (int i = 0, len = provider.Count; i < len; i++)
                {
                    // Each row starts at the sum of the earlier heights and paddings. For example,
                    // heights 40 and 25 with padding 5 put rows at 0, 45 and 75 in the chosen
                    // direction.
                    items[i].ActualItem.transform.localPosition = new Vector3(0, count * dir, 0);
                    count += items[i].ActualItem.Height;
                    count += VerticalPadding;
                }
            }
        }
    }
}
