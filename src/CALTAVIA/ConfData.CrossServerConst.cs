using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// Cross-server boss settings. Both reward arrays are given out as configured lists.
    /// </summary>
    [Serializable]
    [XmlType("crossserverconst")]
    public class ConfCrossServerConst
    {
        /// <summary>
        /// 开服几天后开始
        /// </summary>
		public int open_server_day;
        /// <summary>
        /// 每次进入系统挑战次数
        /// </summary>
		public int challenge_times;
        /// <summary>
        /// 打败全服Boss的奖励
        /// </summary>
		public ConfBonus[] whole_server_awards;
        /// <summary>
        /// 全服Boss战挑战奖励
        /// </summary>
		public ConfBonus[] challenge_rewards;
        /// <summary>
        /// Boss副本Id
        /// </summary>
		public BossDungeonId bossdungeonid;
    }
}
