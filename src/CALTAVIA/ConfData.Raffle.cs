/*
 * Configures one raffle per RaffleType with three cost tables and a set of prize sections. Each
 * section carries a reward, a color, a block count and a draw rate. GetCost, GetTopCost and
 * GetSpecialCost share one lookup rule. An index inside the table returns that entry, an index
 * past the end clamps to the last entry, and an empty table yields null.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 抽奖
    /// </summary>
    [Serializable]
    [XmlType("raffle")]
    public class ConfRaffle
    {
        /// <summary>
        /// 天赋抽奖格子
        /// </summary>
        [XmlType("rafflesection")]
        [Serializable]
        public class ConfRaffleSection
        {
            /// <summary>
            /// 格子奖励物品
            /// </summary>
            [Required]
            public ConfBonus items;
            /// <summary>
            /// BLUE(k=0),PURPLE(k=1)
            /// </summary>
            public RaffleColorType color;
            /// <summary>
            /// 对应颜色块数量
            /// </summary>
            [Required]
            public int sectionCount;
            /// <summary>
            /// 抽中概率
            /// </summary>
            [Required]
            public int randRate;
        }
        
        /// <summary>
        /// 抽奖类型
        /// </summary>
        [ID]
        public RaffleType raffleType;
        /// <summary>
        /// 每次消耗材料
        /// </summary>
        [Required]
        public ConfCost[] costs;
        /// <summary>
        /// 价格变化
        /// </summary>
        [Required]
        public ConfCost[] topCost;
        /// <summary>
        /// 特殊的价格变化
        /// </summary>
        [Required]
        public ConfCost[] specialCost;
        /// <summary>
        /// 天赋抽奖格子
        /// </summary>
        [Required]
        public ConfRaffleSection[] sections;

        public ConfCost GetFirstCost()
        {
            // Throws IndexOutOfRangeException when costs is empty, whereas GetCost returns null in
            // that case.
            return this.costs[0];
        }

        public ConfCost GetCost(int num)
        {
            // A negative num also passes this check and makes the array index throw.
            if (num < this.costs.Length)
            {
                return this.costs[num];
            }

            // For example, with three costs, num 5 returns costs[2], so the price stays at the
            // last tier.
            return this.costs.Length == 0 ? null : this.costs[this.costs.Length - 1];
        }

        /// <summary>
        /// Applies the same clamp-to-last rule as GetCost, over topCost.
        /// </summary>
        public ConfCost GetTopCost(int num)
        {
            if (num < this.topCost.Length)
            {
                return this.topCost[num];
            }

            return this.topCost.Length == 0 ? null : this.topCost[this.topCost.Length - 1];
        }

        /// <summary>
        /// Applies the same clamp-to-last rule as GetCost, over specialCost.
        /// </summary>
        public ConfCost GetSpecialCost(int num)
        {
            if (num < this.specialCost.Length)
            {
                return this.specialCost[num];
            }

            return this.specialCost.Length == 0 ? null : this.specialCost[this.specialCost.Length - 1];
        }
    }
}
