/*
 * Farm random event row: treated and untreated result ranges, a bonus rate, a random drop
 * reference, a duration, status texts for self, friend and unhandled states, a list description,
 * and optional bundle and sprite.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandfarmrandevent")]
    public class ConfHomeLandFarmRandEvent
    {
        /// <summary>
        /// One typed result with percent and fixed amounts, each given as a max and min pair.
        /// </summary>
        [Serializable]
        [XmlType("eventresult")]
        public class ConfEventResult
        {
            public HomeLandFarmEventResultType type;
            /// <summary>
            /// Each pair declares max before min.
            /// </summary>
            public int percent_max;
            public int percent_min;
            public int fix_max;
            public int fix_min;
        }
        public int id;
        [Locale]
        public string name; // 名字（别名，如果没有desc则用这个做为事件描述,为兼容性，像“高温”，“病虫”不需要本地化,desc有了那么描述就用desc，因为desc是动态的）
        public ConfEventResult treated_result; // 处理后的收益
        public ConfEventResult untreated_result; // 不处理的损失
        public int dispose_bonus_rate; // 处理后的效率加成
        [RefID(dict = typeof(ConfRandomDropAward))]
        public int random_drop_id; // 掉落ID
        public int duration; // 持续时间（处理后变为0，不处理持续30分钟，算一次）
        /// <summary>
        /// desc has no Locale mark, unlike the status texts that follow it.
        /// </summary>
        public string desc; // ” 描述（多状态的事件才配，严谨用到#roots#格式化，可以包括#time# #24hour#)
        [Locale]
        public string friendhandleddesc; // ” 被好友处理后的状态：如： “被张三浇灌了,要求2个人帮忙，现在1个人还没有帮忙”
        [Locale]
        public string selfhandleddesc; // ” 自己处理后的状态：如： “已浇灌”
        [Locale]
        public string unhandleddesc; // ” 不处理状态：如： “未浇灌，继续处理,可以选择（金砖8)、钻石16）帮助”
        [Optional]
        [Bundle]
        public string bundle; //” 农场事件的Bundle路径（比如浇水事件，浇水没有bundle可以用现成的）
        [Optional]
        [Sprite]
        public string sprite; //” 右上角小图标（当自己害虫5个田，事件图标不显示）
        [Locale]
        public string ui_desc; // 列表界面的描述
    }
}
