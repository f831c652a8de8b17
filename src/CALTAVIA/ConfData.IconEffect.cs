using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// Effect shown on an icon, keyed by effect type so that each type appears at most once.
    /// </summary>
    [Serializable]
    [XmlType("icon_effect")]
    public sealed class ConfIconEffect
    {
        /// <summary>
        /// 特效名称
        /// </summary>
        [ID]
        public GfxEffectType name;
        /// <summary>
        /// 播放条件，同时满足时会呼叫一次
        /// </summary>
        public IconEffectConditionName[] condtions;
        /// <summary>
        /// x轴拉伸
        /// </summary>
        [Optional]
        public float scale_x = 1f;
        /// <summary>
        /// y轴拉伸
        /// </summary>
        [Optional]
        public float scale_y = 1f;
        /// <summary>
        /// 自身旋转
        /// </summary>
        [Optional]
        public float rotation = 0f;
        /// <summary>
        /// 深度是否绝对
        /// </summary>
        [Optional]
        public bool is_abs_depth = false;
        /// <summary>
        /// 深度偏移
        /// </summary>
        [Optional]
        public int depth_offset = 0;
        /// <summary>
        /// 参照物
        /// </summary>
        [Optional]
        public SpriteType ref_sprite = SpriteType._None_;
    }
}
