using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 每月充值排行榜奖励配置
    /// </summary>
    [Serializable]
    [XmlType("chargemonthlyrankingaward")]
    public class ConfChargeMonthlyRankingAward
    {
        /// <summary>
        /// 奖励配置ID
        /// </summary>
        [ID]
        public int id;
        /// <summary>
        /// 最大排名
        /// </summary>
        public int max_rank;
        /// <summary>
        /// 排名奖励列表
        /// </summary>
        public ConfBonus[] bonuses;
    }
}
