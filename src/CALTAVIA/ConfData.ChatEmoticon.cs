/*
 * Describes an animated chat emoticon as a width, a height and a list of frames, plus an optional
 * localized name.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("ConfChatEmoticon")]
    public class ConfChatEmoticon
    {
        /// <summary>
        /// One frame: a sprite taken from a fixed atlas and its display time in milliseconds.
        /// </summary>
        [Serializable]
        [XmlType("ConfChatEmoticonData")]
        public class ConfChatEmoticonData
        {
            /// <summary>
            /// 图片名称
            /// </summary>
            [Sprite(specificAtlas = "atlas_general_emji_tiger")]
            public string spriteName;
            /// <summary>
            /// 停留时间(单位 毫秒)
            /// </summary>
            public int durationTime;
        }

        public int id;

        public int width;

        public int height;

        public ConfChatEmoticonData[] dataArray;

        [Optional,Locale]
        public string emotname;

        /// <summary>
        /// Returns an empty string instead of calling Locale.L when the optional emotname is null.
        /// </summary>
        public string EmotName { get { return this.emotname != null ? Locale.L(this.emotname) : string.Empty; } }
    }
}
