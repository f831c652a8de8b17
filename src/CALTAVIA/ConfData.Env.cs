using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 运行环境配置
    /// </summary>
    [Serializable]
    [XmlType("env")]
    public class ConfEnv
    {
        /// <summary>
        /// 是否是连接编辑器的模拟器，true=是
        /// </summary>
        public bool is_in_simulator = false;
        /// <summary>
        /// 是否显示控制台
        /// </summary>
        public bool show_console = false;
        /// <summary>
        /// 是否启用控制台
        /// </summary>
        public bool enable_console = false;
        /// <summary>
        /// not import to define DEBUG
        /// </summary>
        public bool is_debug_mode_ui = true;
        /// <summary>
        /// Env_Type.Shoppingcash
        /// </summary>
        public bool enable_shopcash = false;
    }
}
