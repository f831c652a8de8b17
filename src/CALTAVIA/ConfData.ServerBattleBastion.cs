using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// Cross-server battle stronghold. min_rank controls unlocking, and the damage values set base
    /// and win durability loss.
    /// </summary>
    [Serializable]
    [XmlType("bastion")]
    public class ConfServerBattleBastion
    {
        /// <summary>
        /// 据点Id
        /// </summary>
        [ID]
        public int id;
        /// <summary>
        /// 场墙名称
        /// </summary>
		[Locale]
        public string name;
        /// <summary>
        /// 场墙的品质
        /// </summary>
		public int quality;
        /// <summary>
        /// 需要达到该武将排名解锁
        /// </summary>
		public int min_rank;
        /// <summary>
        /// 基础基准值(变化+-10)
        /// </summary>
        public int base_durability_damage;
        /// <summary>
        /// 胜利基础基准值
        /// </summary>
        public int win_durability_damage;
    }
}
