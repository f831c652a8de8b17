/*
 * Stacks the active children of its own transform vertically. Each child layout is laid out first
 * and then offset by the running total of the heights before it. Its own reported height is at
 * least minimumHeight, so enclosing layouts can reserve that space.
 */
using UnityEngine;

namespace CALTAVIA.Unity
{
    /// <summary>
    /// 垂直的动态布局，将子节点垂直按顺序摆放。
    /// </summary>
    public class VerticalLayout : DynamicLayoutBase, IDynamicLayout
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
        /// 已经布局的竖直方向上的总的跨度
        /// </summary>
        private float totalVerticalOffset = 0;
        /// <summary>
        /// Lower bound for GetHeight; its sign is ignored.
        /// </summary>
        public float minimumHeight = 0;

        /// <summary>
        /// 获取子显示对象的竖直跨度
        /// </summary>
        /// <returns></returns>
        public override float GetHeight()
        {
            // For example, children spanning -80 with minimumHeight 100 report 100. After an early
            // return from Relayout the span is 0, so minimumHeight alone is reported.
            return Mathf.Max(Mathf.Abs(totalVerticalOffset), Mathf.Abs(minimumHeight));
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

            //根据方向来获取对应的参数
            int dir = Orientation == LayoutOrientation.Down ? -1 : 1;
            // Children are visited in sibling order, so reordering the hierarchy reorders the
            // stack.
            for (int i = 0, len = base.transform.childCount; i < len; i++)
            {
                // 获取子集
                Transform child = base.transform.GetChild(i);

                // 只排列处于激活状态的子物体，注意，此处不应该影响子集中的activeInHierarchy值，否则会导致该func无法继续被调用，导致显示错误。
                if (child == null || child.gameObject.activeSelf == false)
                    continue;
                
                Component childLayout = child.GetComponent(typeof(IDynamicLayout));
                // 如果子集没有布局，那么直接跳过
                IDynamicLayout layout = childLayout as IDynamicLayout;
                // Active children without an IDynamicLayout are skipped and contribute no height.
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
