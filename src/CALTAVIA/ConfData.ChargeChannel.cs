using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 用于配置所有官方活动中包含的充值商品
    /// </summary>
    [XmlType("channelcharge")]
    [Serializable]
    public class ConfChannelCharge
    {
        /// <summary>
        /// 活动ID
        /// </summary>
        [ID, Min(0)]
        public int channel_id;
        /// <summary>
        /// 用于配置该活动中包含的充值商品的平台附加描述
        /// </summary>
        public ConfChannelChargeItem[] channel_charge_items;
    }

    /// <summary>
    /// Links a charge commodity id to the store's in-app product id for one channel. channel_iap_id
    /// is required.
    /// </summary>
    [XmlType("channelchargeitem")]
    [Serializable]
    public class ConfChannelChargeItem
    {
        /// <summary>
        /// 充值商品ID
        /// </summary>
        public int charge_id;
        /// <summary>
        /// 渠道内购商品ID
        /// </summary>
        [Required]
        public string channel_iap_id;
    }

    /// <summary>
    /// 充值渠道
    /// </summary>
    [XmlType("chargechannel")]
    [Serializable]
    public class ConfChargeChannel
    {
        /// <summary>
        /// 渠道配置ID
        /// </summary>
        [ID(AllowZeroId = true)]
        public int id;
        /// <summary>
        /// 充值渠道
        /// </summary>
        [Optional]
        public ChargeChannel channel;
        /// <summary>
        /// 渠道图标
        /// </summary>
        [Sprite]
        public string iconPath;
    }
}
