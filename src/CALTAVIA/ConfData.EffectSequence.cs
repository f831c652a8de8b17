using System;
using System.Xml.Serialization;


namespace CALTAVIA
{
    /// <summary>
    /// 特效播放顺序表
    /// </summary>
    [Serializable]
    [XmlType("effect_sequence")]
    public class ConfEffectSequence
    {
        /// <summary>
        /// One effect on the timeline. start_time and stop_time are in seconds from the start of
        /// the sequence.
        /// </summary>
        [XmlType("item")]
        [Serializable]
        public class Item
        {
            /// <summary>
            /// 特效名称
            /// </summary>
            public GfxEffectType name;

            /// <summary>
            /// 开始时间(单位 秒)
            /// </summary>
            public float start_time;

            /// <summary>
            /// 结束时间
            /// </summary>
            [Optional]
            public float stop_time = float.MaxValue;

            /// <summary>
            /// 屏幕x
            /// </summary>
            [Optional]
            public float px = 0f;

            /// <summary>
            /// 屏幕y
            /// </summary>
            [Optional]
            public float py = 0f;

            /// <summary>
            /// 距离相机的屏幕深度
            /// </summary>
            [Optional]
            public float pz = 0f;

            /// <summary>
            /// forward
            /// </summary>
            [Optional]
            public float rx = 0f;
            /// <summary>
            /// up
            /// </summary>
            [Optional]
            public float ry = 0f;
            /// <summary>
            /// right
            /// </summary>
            [Optional]
            public float rz = 0f;
        }

        /// <summary>
        /// 公共界面播放的一套特效表
        /// </summary>
        public int id;

        /// <summary>
        /// 这套顺序会执行多久（倒计时，秒）
        /// </summary>
        public float time;

        /// <summary>
        /// 执行顺序表
        /// </summary>
        public Item[] items;
    }
}
