using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 长按设置
    /// <para>点一下算一次，长按算按住时间*配置间隔</para>
    /// </summary>
    [Serializable]
    [XmlType("long_press_param")]
    public class ConfLongPress
    {
        /// <summary>
        /// 按下维持时间
        /// </summary>
        public float timespan;
        /// <summary>
        /// 次数
        /// </summary>
        public int press_times;
    }

    /// <summary>
    /// 点击按键设置
    /// </summary>
    [Serializable]
    [XmlType("click_limit_param")]
    public class ConfClickLimit
    {
        /// <summary>
        /// 按键名
        /// </summary>
        public ButtonName name;
        /// <summary>
        /// 锁定时间
        /// </summary>
        public float interval;

        /// <summary>
        /// Buttons that can have a click lock interval. Default comes first, so it is value 0 and
        /// is what an unset name reads as.
        /// </summary>
        public enum ButtonName
        {
            /// <summary>
            /// Value 0. Table rows store these names, so do not rename them.
            /// </summary>
            Default,
            HeroInfoSwitchHero,
            HeroInfoCommitEvovle,
            HeroInfoCommitLevelUp,
            HeroInfoCommitSkillUp,
            FortuneCommitAward,
            FashionCommitEquip,
        }
    }
}
