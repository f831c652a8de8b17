using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 首冲
    /// </summary>
    [Serializable]
    [XmlType("chargefirst")]
    public class ConfChargeFirstBonus {
        /// <summary>
        /// 显示的描述文本
        /// </summary>
        [Locale]
        public string[] descs;
        /// <summary>
        /// 时间格式为 [Hour:Minutes:Seconds]，该时间为首次进入充值页面后充值礼包与奖励面板的显示时间
        /// </summary>
        public SerializableTimeSpan chargedShownTime;
        /// <summary>
        /// 首次充值后的额外奖励列表
        /// </summary>
        public ConfBonus[] gifts;
    }
}
