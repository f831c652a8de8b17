/*
 * Adds use limits, timing and display data to the item row: use count and cooldown, optional
 * expiry, the NPC used while active, duration, element groups and three optional icons.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("itemchangecard")]
    public class ConfItemChangeCard : ConfItem
    {
        public int use_count; //使用变身卡的次数
        public long use_cd; //使用变身卡的CD时间
        [Optional]
        public bool expired; //变身卡是否会过期
        /// <summary>
        /// The expiry time is kept as a string, not a DateTime.
        /// </summary>
        [Optional]
        public string obtained_expired_time ;//变身卡使用次数过期时间
        [RefID(dict = typeof(Metadata.NPCPresentTemplate))]
        public int use_npc_id; //变身卡使用时变身化的NPC ID
        public long duration_time; //变身卡使用时长
        public int[] element_group;  //变身卡的属性划分
        [Optional]
        [Sprite]
        public string unified_icon_path;  //统一风格的属性图标路径，用于公会和设置界面的变身卡展示
        [Optional]
        [Sprite]
        public string element_icon_path; //变身卡属性图片路径
        [Optional]
        [Sprite]
        public string background_icon_path; ///变身卡属性图背景图片路径
    }
}
