using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// Card shop limits. shelve_card_count and trade_history_count must be at least 1;
    /// trade_reset_time is required.
    /// </summary>
    [Serializable]
    [XmlType("cardconst")]
    public class ConfCardConst
    {
        /// <summary>
        /// 卡片商店一次可投放的卡片数量
        /// </summary>
        [Min(1)]
        public int shelve_card_count;
        /// <summary>
        /// 卡片商店购买记录的条数
        /// </summary>
        [Min(1)]
        public int trade_history_count;
        /// <summary>
        /// 卡片每日制作次数(0-100)
        /// </summary>
        public int trade_count_daily;
        /// <summary>
        /// 制作次数重置的时间
        /// </summary>
        [Required]
        public SerializableTimeSpan trade_reset_time;

    }
}
