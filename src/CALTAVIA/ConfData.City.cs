using System.Xml.Serialization;
using System;

namespace CALTAVIA
{
    /// <summary>
    /// 主城
    /// </summary>
    [Serializable]
    [XmlType("city")]
    public class ConfCity
    {
        /// <summary>
        /// 主城切换条件
        /// </summary>
        public class ConfCityChangeCondition
        {
            /// <summary>
            /// 已完成任务Id
            /// </summary>
            public int finished_task_id;
            /// <summary>
            /// 关卡Id
            /// </summary>
            public int stage_id;
        }

        /// <summary>
        /// 当没有满足切换条件时，当前生效的子场景
        /// </summary>
        public int default_stage_id;
        /// <summary>
        /// 切换条件
        /// </summary>
        public ConfCityChangeCondition[] city_change_conditions;
        /// <summary>
        /// (default)true，循环遇到小怪则进入战斗；false,点击模拟进入战斗
        /// </summary>
        public bool simulate_player_move = true;
    }
}
