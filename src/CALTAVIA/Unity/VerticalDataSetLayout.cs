/*
 * Stacks the views of a data set's items vertically by nesting layouts. Each item's view carries
 * an IDynamicLayout, which is laid out first and then offset by the running total of the heights
 * before it.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// 垂直的数据布局，指定一个ItemPrototype，然后根据数据源的数组数量输出相同的Item。
    /// </summary>
    public class VerticalDataSetLayout : DataSetLayout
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
        /// 已经布局的竖直方向上的总跨度
        /// </summary>
        private float totalVerticalOffset = 0;

        /// <summary>
        /// 获取子显示对象的竖直跨度
        /// </summary>
        /// <returns></returns>
        public override float GetHeight()
        {
            // Relayout resets the span before its early returns, so a hidden layout reports only
            // the absolute InitVerticalOffset.
            return Mathf.Abs(totalVerticalOffset) + Mathf.Abs(InitVerticalOffset);
        }

        /// <summary>
        /// 重牌
        /// </summary>
        public override void Relayout()
        {
            // 计算总的竖直方向上的跨度值
            totalVerticalOffset = 0;

            // 如果Layout没有被显示，那么不需要重牌
            if (!this.CanRelayout()) return;
            if (provider == null)
                return;

            //根据方向来获取对应的参数
            int dir = Orientation == LayoutOrientation.Down ? -1 : 1;
            // For example, going Down with item heights 50 and 30 gives offsets 0 and -50 and a
            // total of -80, so GetHeight returns 80 plus the absolute InitVerticalOffset.
            for (int i = 0, len = provider.Count; i < len; i++)
            {
                // Item views without an IDynamicLayout component are skipped and add no height.
                Component child = items[i].ActualItem.GetComponent(typeof(IDynamicLayout));
                IDynamicLayout layout = child as IDynamicLayout;
                if (layout == null)
                    continue;

                // Relayout调整子集的布局，一般无需改动
                layout.Relayout();

                // SetVerticalOffset，传入子集上一个Layout已经布局的竖直方向上的总跨度值
                layout.SetVerticalOffset(totalVerticalOffset);
                // 累加当前子集占用的总的Hight值，垂直方向上的总跨度值
                totalVerticalOffset += dir * layout.GetHeight();
            }
        }
    }
}
