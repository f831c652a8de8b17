using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 全服竞技配置
    /// </summary>
    [Serializable]
    [XmlType("serverbattleconst")]
    public class ConfServerBattleConst
    {
        /// <summary>
        /// 今天 + open_server_day, 新地图才算开启
        /// </summary>
        public int open_server_day;
        /// <summary>
        /// 每天免费挑战次数
        /// </summary>
        public int free_challenge_count;
        /// <summary>
        /// 对应的副本Id
        /// </summary>
        [RefID(dict = typeof(ConfDungeon))]
        public int dungeon_id;
        /// <summary>
        /// 周几参与, 位掩码. 高位->低位：周日->周六
        /// 如果为0x7F，则为每天可参与
        /// </summary>
        public int days_of_week;
        /// <summary>
        /// 参与时间
        /// </summary>
        public TimeRange challenge_time;
        /// <summary>
        /// 隐藏的挑战次数商店Id
        /// </summary>
        [RefID(dict = typeof(ConfShopItem))]
        public int challenge_count_shop_hide_id;
        /// <summary>
        /// 攻城奖励
        /// </summary>
        public ConfBonus[] whole_server_win_awards;
        /// <summary>
        /// 守城奖励
        /// </summary>
        public ConfBonus[] whole_server_lose_awards;
        /// <summary>
        /// 闯入关
        /// </summary>
        public int number_of_entries;
        /// <summary>
        /// 对手个数
        /// </summary>
        public int number_of_opponents;
        /// <summary>
        /// 战斗力预估训练师属性id
        /// </summary>
        [RefID(dict = typeof(ConfAttributeSet))]
        public int attribute_set_per_world_boss_level;
        /// <summary>
        /// 战斗力预估一个训练师属性加个数
        /// </summary>
        public int attribute_value_per_world_boss_level;
        /// <summary>
        /// 跨服邮件id
        /// </summary>
        public int mail_id;
    }
}
