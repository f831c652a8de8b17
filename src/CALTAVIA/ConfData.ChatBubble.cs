/*
 * Describes chat bubble styles with a sprite, text color, localized preview text and a VIP level
 * that unlocks each style.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("chatbubblestyle")]
    public class ConfChatBubbleStyle
    {
        /// <summary>
        /// Recomputed on each read from the level VIPMan reports. For example, a min_vip_level of 0
        /// unlocks the style at any level of zero or above.
        /// </summary>
        public bool Unlocked { get { return Bean<VIPMan>.Instance.GetVIPLevel() >= this.min_vip_level; } }

        /// <summary>
        /// Runs Locale.L on preview_text at every access.
        /// </summary>
        public string PreviewText { get { return Locale.L(this.preview_text); } }

        /// <summary>
        /// id
        /// </summary>
        [ID]
        public int id;

        /// <summary>
        /// 解锁等级
        /// </summary>
        public int min_vip_level;

        /// <summary>
        /// 对应atlas_frame_chat的sprite名称
        /// </summary>
        [Sprite]
        public string style_sprite;

        /// <summary>
        /// 预览文字
        /// </summary>
        [Locale]
        public string preview_text;

        /// <summary>
        /// 字色
        /// </summary>
        public string text_color;
    }
}
