using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    ///     组队表情
    /// </summary>
    [Serializable]
    [XmlType("ConfTeamEmoticon")]
    public class ConfTeamEmoticon : ConfChatEmoticon
    {
        /// <summary>
        ///     聊天输入(发送)文本
        /// </summary>
		[Required]
        public string sequence;
    }

    /// <summary>
    ///     组队说明专用表情
    /// </summary>
    [Serializable]
    [XmlType("teamrewardemoticon")]
    public class ConfTeamRewardEmoticon : ConfChatEmoticon
    {
        /// <summary>
        ///     聊天输入(发送)文本
        /// </summary>
		[Required]
        public string sequence;
    }

    /// <summary>
    ///     组队房间表情
    /// </summary>
    [Serializable]
    [XmlType("ConfTeamRoomEmoticon")]
    public class ConfTeamRoomEmoticon : ConfChatEmoticon
    {
        /// <summary>
        ///     聊天输入(发送)文本
        /// </summary>
		[Required]
        public string sequence;
        
        /// <summary>
        /// 房间类型
        /// </summary>
        public RoomType roomType;
    }
}
