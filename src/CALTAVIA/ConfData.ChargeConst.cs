using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 充值相关配置
    /// </summary>
    [XmlType("chargeconst")]
    [Serializable]
    public class ConfChargeConst
    {
        /// <summary>
        /// 副本Id
        /// </summary>
        public int dungeonId;
        /// <summary>
        /// 动画Id
        /// </summary>
        public int animId;
        /// <summary>
        /// 礼包飘字间隔
        /// </summary>
        public int giftBagFlipInterval;
    }
}
