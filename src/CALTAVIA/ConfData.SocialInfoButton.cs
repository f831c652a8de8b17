using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// Comparer for SocialButtonName keys in hashed collections. One shared instance is used
    /// through Singleton.
    /// </summary>
    public class SocialButtonNameEqualityComparer : Singleton<SocialButtonNameEqualityComparer>
       , IEqualityComparer<SocialButtonName>
    {
        /// <summary>
        /// Plain enum value equality.
        /// </summary>
        public bool Equals(SocialButtonName x, SocialButtonName y)
        {
            // Equal values always produce equal hashes, because both use the underlying value.
            return x == y;
        }

        /// <summary>
        /// The hash is the enum's underlying integer.
        /// </summary>
        public int GetHashCode(SocialButtonName obj)
        {
            // Distinct enum values give distinct hashes, so there are no collisions between
            // defined buttons.
            return (int)obj;
        }
    }

    /// <summary>
    /// One button in the social info panel, keyed by its enum value.
    /// </summary>
    [Serializable]
    [XmlType("socialinfobutton")]
    public class ConfSocialInfoButton
    {
        /// <summary>
        /// 功能按钮枚举
        /// </summary>
        [ID]
        public SocialButtonName id;
        /// <summary>
        /// 固定在第一行的功能按钮顺序
        /// </summary>
        public int priority;
        /// <summary>
        /// 图片路径
        /// </summary>
        public string sprite_path;
        /// <summary>
        /// 是否显示数量
        /// </summary>
        public bool show_count;
    }

    /// <summary>
    /// Button-count thresholds for the quick-chat layouts. The initializers are used when the table
    /// leaves a field out.
    /// </summary>
    [Serializable]
    [XmlType("socialinfoconst")]
    public class ConfSocialInfoConst
    {
        /// <summary>
        ///> 快速聊天 => 普通聊天 => 一行显示不完整
        /// </summary>
		public int need_expand_count_in_one_line_chat = 4;
        /// <summary>
        /// 快速聊天 => 普通聊天 => 3行都显示不完整
        /// </summary>
		public int max_button_count_in_one_line_chat = 12;
        /// <summary>
        /// 快速聊天 => 普通聊天 => 回复弹板 => 第二行显示不完整
        ///  回复弹板 => 系统聊天
        /// </summary>
		public int need_expand_count_in_simple_normal_chat = 5;
        /// <summary>
        /// 快速聊天 => 普通聊天 => 回复弹板 => 第三行显示不完整
        /// 回复弹板 => 系统聊天
        /// </summary>
		public int max_button_count_in_simple_normal_chat = 16;
        /// <summary>
        /// 快速聊天 => 军团聊天 => 回复弹板 => 第一行显示不完整
        /// </summary>
		public int need_expand_count_in_simple_guild_chat = 2;
        /// <summary>
        /// 快速聊天 => 军团聊天 => 回复弹板 =>> 第二行显示不完整
        /// </summary>
		public int max_button_count_in_simple_guild_chat = 1;
    }
}
