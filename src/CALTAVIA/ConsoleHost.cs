namespace CALTAVIA
{
    using UnityEngine;
    using CALTAVIA.Unity;

    /// <summary>
    /// 调试外壳
    /// </summary>
    public class ConsoleHost : MonoBehaviour
    {
        /// <summary>
        /// 场景单例
        /// </summary>
        public static ConsoleHost instance;

        /// <summary>
        /// 内核
        /// </summary>
        private ConsoleCore core;



        /// <summary>
        /// 构造函数
        /// </summary>
        public ConsoleHost() { instance = this; }



        /// <summary>
        /// 附加的内核
        /// </summary>
        /// <param name="core">内核</param>
        public void AttachCore(ConsoleCore core)
        {
            // The component's enabled state follows the core's visibility from the moment it is
            // attached.
            this.core = core;
            this.core.OnVisibleChanged += OnConsoleVisibleChanged;
            this.enabled = this.core.IsVisible();
        }


        /// <summary>
        /// 绘制 UI
        /// </summary>
        void OnGUI() { if (core != null) core.OnGUI(); }


        /// <summary>
        /// 更新
        /// </summary>
        void Update() { if (core != null) core.Update(); }


        /// <summary>
        /// 被打开
        /// </summary>
        void OnEnable() { if (core != null && !core.IsVisible()) core.SetVisible(true); }


        /// <summary>
        /// 被关闭
        /// </summary>
        void OnDisable() { if (core != null && core.IsVisible()) core.SetVisible(false); }


        /// <summary>
        /// 当内核可见性改变
        /// </summary>
        /// <param name="visible">可见性</param>
        void OnConsoleVisibleChanged(bool visible) { this.enabled = visible; }

    }
}
