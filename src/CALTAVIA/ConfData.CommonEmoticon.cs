using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 通用表情
    /// </summary>
    [Serializable]
    [XmlType("commonemoticon")]
    public class ConfCommonEmoticon
    {
        /// <summary>
        /// Id
        /// </summary>
        public int id;
        /// <summary>
        /// 聊天输入(发送)文本
        /// </summary>
        public string sequence;
        /// <summary>
        /// Sprite name
        /// </summary>
        [Sprite(specificAtlas = "atlas_general_chat")]
        public string spriteName;
        /// <summary>
        /// 图片高
        /// </summary>
        public int height;
        /// <summary>
        /// 图片宽
        /// </summary>
        public int width;
    }
}
