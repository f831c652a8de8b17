using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 卡片奖励
    /// </summary>
    [Serializable]
    [XmlType("cardbonus")]
    public class ConfCardBonus
    {
        /// <summary>
        /// 自增长id
        /// </summary>
        [ID]
        public int id;
        /// <summary>
        /// 物品奖励
        /// </summary>
        [Required]
        public ConfBonus bonus;
        /// <summary>
        /// 消耗
        /// </summary>
        public ConfCost[] costs;
    }
}
