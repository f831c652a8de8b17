using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// Broadcast text and display options for one role event type.
    /// </summary>
    [Serializable]
    [XmlType("roleeventbroadcastmessage")]
    public class ConfRoleEventBroadcastMessage
    {
        /// <summary>
        /// 事件类型Id
        /// </summary>
		public int id;
        
        /// <summary>
        /// 事件类型
        /// </summary>
		public RoleEventType event_type;

        /// <summary>
        /// 优先级
        /// </summary>
        public int priority;
        
        /// <summary>
        /// 是否紧急
        /// </summary>
        public bool is_urgent;
        
        /// <summary>
        /// 消息内容
        /// </summary>
		public string content;

        /// <summary>
        /// 是否在聊天面板回显内容
        /// </summary>
        public bool chat_echo;

        /// <summary>
        /// 是否在右上角跑马灯回显
        /// </summary>
        public bool rollmsg_echo;

        /// <summary>
        /// 内容显示区域
        /// </summary>
        public RollMsgDisplayType display_type;

        /// <summary>
        /// 有效果时用的特效资源
        /// </summary>
        [Bundle, Optional]
        public string effect_bundle;
    }
}
