using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// Cross-server mission. How arguments is read depends on type.
    /// </summary>
    [Serializable]
    [XmlType("mission")]
    public class ConfServerBattleMission
    {
        /// <summary>
        /// 任务Id
        /// </summary>
        [ID]
        public int id;
        /// <summary>
        /// 任务说明
        /// </summary>
		[Locale]
        public string desc;
        /// <summary>
        /// 任务类型
        /// </summary>
        public EServerBattleMissionType type;
        /// <summary>
        /// 对应服务器任务类型参数
        /// </summary>
        public int[] arguments;

        /// <summary>
        /// 任务奖励
        /// </summary>
        public ConfBonus[] awards;
    }
}
