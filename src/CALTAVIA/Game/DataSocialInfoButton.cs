/*
 * Holds a social button's runtime state (name, active flag, count) and reads its display settings
 * from config keyed by Name. The lookup runs on every property access, so Name can change at any
 * time, and each derived property has a fallback when no config entry exists.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 社交信息按钮数据
    /// </summary>
    public class DataSocialInfoButton
    {
        /// <summary>
        /// 按钮的名字
        /// </summary>
        public SocialButtonName Name;

        /// <summary>
        /// 是否需要激活
        /// </summary>
        public bool Actived;

        /// <summary>
        /// 计数
        /// </summary>
        public int InfoCount;

        /// <summary>
        /// 配置
        /// </summary>
        public ConfSocialInfoButton Conf
        {
            // Nothing is cached: each access to Priority, ShowCount or SpritePath does its own
            // lookup.
            get { return Config.Get_E<SocialButtonName, ConfSocialInfoButton>(Name); }
        }

        /// <summary>
        /// 优先级
        /// </summary>
        public int Priority
        {
            get
            {
                var conf = Conf;

                // Without config the priority is int.MinValue, below any configured priority in a
                // comparison.
                return null != conf ? conf.priority : int.MinValue;
            }
        }

        /// <summary>
        /// 是否显示计数
        /// </summary>
        public bool ShowCount
        {
            get
            {
                var conf = Conf;

                return null != conf && conf.show_count;
            }
        }

        /// <summary>
        /// 图标的路径
        /// </summary>
        public string SpritePath
        {
            get
            {
                var conf = Conf;

                // A missing entry yields an empty path and ShowCount false, rather than null.
                return null != conf ? conf.sprite_path : string.Empty;
            }
        }
    }
}
