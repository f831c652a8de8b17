using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// Rank tier starting at min_rank, with durability and the rewards for winning or losing.
    /// </summary>
    [Serializable]
    [XmlType("rank")]
    public class ConfServerBattleRank
    {
        /// <summary>
        /// Row key.
        /// </summary>
        [ID]
        public int id;

        /// <summary>
        /// 最小名次
        /// </summary>
        public int min_rank;
        /// <summary>
        /// 耐久度
        /// </summary>
		public int durability;

        /// <summary>
        /// 胜利奖励
        /// </summary>
		public ConfBonus[] win_awards;

        /// <summary>
        /// 失败奖励
        /// </summary>
		public ConfBonus[] lose_awards;
    }
}
