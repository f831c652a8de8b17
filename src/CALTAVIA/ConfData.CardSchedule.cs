using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 卡片排期配置:规定在精灵商店的某段时间内出售物品的几率
    /// </summary>
    [Serializable]
    [XmlType("cardschedule")]
    public class ConfCardSchedule
    {
        /// <summary>
        /// 排期类型
        /// </summary>
        [Serializable]
        [XmlType("cardscheduletype")]
        public enum ScheduleType
        {
            /// <summary>
            /// 永久
            /// </summary>
            Permanent,
            /// <summary>
            /// 固定时间
            /// </summary>
            FixedTime,
            /// <summary>
            /// 开服时间段
            /// </summary>
            OpenServerTimeSpan,
            /// <summary>
            /// 开服天数
            /// </summary>
            OpenServerDay,
        }

        /// <summary>
        /// 排期id
        /// </summary>
        public int id;
        /// <summary>
        /// 出售物品(配置ConfCardBonus)
        /// </summary>
        [RefID(dict = typeof(ConfCardBonus))]
        public int bonus_id;
        /// <summary>
        /// 排期类型
        /// </summary>
        public ScheduleType type;
        /// <summary>
        /// 开始时间(FixedTime类型使用)
        /// </summary>
        public DateTime start_time;
        /// <summary>
        /// 结束时间(FixedTime类型使用)
        /// </summary>
        public DateTime end_time;
        /// <summary>
        /// 开服后开始时间(OpenServerTimeSpan类型使用)
        /// </summary>
        public SerializableTimeSpan after_server_open_start;
        /// <summary>
        /// 开服后结束时间(OpenServerTimeSpan类型使用)
        /// </summary>
        public SerializableTimeSpan after_server_open_end;
        /// <summary>
        /// 开服后几天开始(OpenServerDay类型使用)
        /// </summary>
        public int after_server_open_day_start;
        /// <summary>
        /// 开服后几天结束(OpenServerDay类型使用)
        /// </summary>
        public int after_server_open_day_end;
        /// <summary>
        /// 商品出售的概率(根据所有商品的总权重,取该商品的权重比重)
        /// </summary>
        public int weight;
        /// <summary>
        /// 小地图旁的信息按钮图片
        /// </summary>
        [Sprite, Optional] public string dailyplayicon;
        /// <summary>
        /// 是否在主城右上展示商店按钮
        /// </summary>
        public bool showatmaintowntopright;
        /// <summary>
        /// 主城右上商品按钮图标
        /// </summary>
        [Sprite, Optional] public string maintownicon;
        /// <summary>
        /// 商品名
        /// </summary>
		[Locale]
        public string name;
        /// <summary>
        /// 玩家每天最多可兑换次数(0代表无限制)
        /// </summary>
		public int max_exchange_count_perday;
        /// <summary>
        /// 系统每天最多可兑换次数(0代表无限制)
        /// </summary>
		public int max_sys_exchange_count_perday;
    }
}
