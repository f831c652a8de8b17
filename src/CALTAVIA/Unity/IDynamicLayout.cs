using UnityEngine;

namespace CALTAVIA.Unity {
    /// <summary>
    /// 可动态伸缩的组件，能够更适应于各种分辨率和尺寸
    /// </summary>
    public interface IDynamicLayout
    {
        /// <summary>        
        /// 获取组件高度自适应后的实际高度
        /// </summary>
        float GetHeight();

        /// <summary>        
        /// 获取组件宽度自适应后的实际宽度
        /// </summary>
        float GetWidth();

        /// <summary>        
        /// 对组件自动纵向偏移一定值
        /// </summary>
        void SetVerticalOffset(float v);

        /// <summary>        
        /// 对组件自动横向偏移一定值
        /// </summary>
        void SetHorizontalOffset(float v);

        /// <summary>        
        /// 刷新组件的布局
        /// </summary>
        void Relayout();        
    }
}
