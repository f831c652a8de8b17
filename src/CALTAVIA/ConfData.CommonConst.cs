using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 常用图标参数
    /// </summary>
    [XmlType("common_icon_param")]
    [Serializable]
    public class ConfCommonIcon
    {
        /// <summary>
        /// How the sprite is drawn. Simple is the field default.
        /// </summary>
        public enum DrawType
        {
            /// <summary>
            /// 不做特殊处理
            /// </summary>
            Simple,

            /// <summary>
            /// 九宫格分割图片
            /// </summary>
            Sliced,

            /// <summary>
            /// 平铺填充
            /// </summary>
            Tiled,

            /// <summary>
            /// 不屏蔽填充
            /// </summary>
            Filled,

            /// <summary>
            /// 区块整理
            /// </summary>
            Advanced,
        }

        /// <summary>
        /// Anchor point of the icon, laid out as a 3x3 grid read row by row. Center is the field
        /// default.
        /// </summary>
        public enum PivotType
        {
            TopLeft,

            Top,

            TopRight,

            Left,

            Center,

            Right,

            BottomLeft,

            Bottom,

            BottomRight,
        }

        /// <summary>
        /// Mirror mode for the icon. Nothing is the field default.
        /// </summary>
        public enum FlipType
        {
            Nothing,

            Horizontally,

            Vertically,

            Both,
        }
        
        /// <summary>
        /// x轴偏移
        /// </summary>
        [Optional]
        public float x;
        /// <summary>
        /// y轴偏移
        /// </summary>
        [Optional]
        public float y;
        /// <summary>
        /// 宽度
        /// </summary>
        [Optional]
        public float width;
        /// <summary>
        /// 高度
        /// </summary>
        [Optional]
        public float height;
        /// <summary>
        /// 自身旋转
        /// </summary>
        [Optional]
        public float rotation;
        /// <summary>
        /// 用途
        /// </summary>
        public SpriteType sprite_usage;
        /// <summary>
        /// 资源路径
        /// </summary>
        [Sprite(ignorEmpty = true),Optional]
        public string path;
        /// <summary>
        /// 透明度
        /// </summary>
        [Optional]
        public float alpha = 1f;
        /// <summary>
        /// x轴拉伸
        /// </summary>
        [Optional]
        public float x_scale = 1f;
        /// <summary>
        /// y轴拉伸
        /// </summary>
        [Optional]
        public float y_scale = 1f;

        /// <summary>
        /// 绘制类型
        /// </summary>
        [Optional]
        public DrawType draw_type = DrawType.Simple;
        /// <summary>
        /// 翻转类型
        /// </summary>
        [Optional]
        public FlipType flip_type = FlipType.Nothing;
        /// <summary>
        /// 支点类型
        /// </summary>
        [Optional]
        public PivotType pivot = PivotType.Center;
    }


    /// <summary>
    /// 快捷键，时间字符串等各种常用类型的配置
    /// </summary>
    [XmlType("commonconst")]
    [Serializable]
    public class ConfCommonConst
    {
        /// <summary>
        ///  通用品质颜色描述(全称)
        /// </summary>
        [Locale]
        public string[] common_quality_color_desc;

        /// <summary>
        /// 通用品质颜色描述(简称)
        /// </summary>
        [Locale]
        public string[] common_quality_color_short_desc;

        /// <summary>
        /// 常规图片参数配置
        /// </summary>
        public ConfCommonIcon[] icons;

        /// <summary>
        /// 长按参数
        /// </summary>
        public ConfLongPress[] long_press_params;

        /// <summary>
        /// 点击按键限制参数
        /// </summary>
        public ConfClickLimit[] click_limit_params;

        /// <summary>
        /// standing的ar增强(true是count，false是timer)
        /// </summary>
        public bool open_luhan_ar = true;
    }
}
