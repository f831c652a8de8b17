using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 用于配置每个官方活动中的充值信息配置表名称
    /// </summary>
    [Serializable]
    [XmlType("chargeforplatform")]
    public class ConfPlatformCharge
    {
        /// <summary>
        /// Android 平台官方活动中包含的充值商品配置表
        /// </summary>
        public ConfChannelCharge[] android_charges;
        /// <summary>
        /// Ios 平台官方活动中包含的充值商品配置表
        /// </summary>
        public ConfChannelCharge[] ios_charges;
    }
}
