using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 用于配置在充值与奖励中显眼处显示的特殊购买
    /// </summary>
    [Serializable]
    [XmlType("chargespecialdisplay")]
    public class ConfChargeSpecialDisplay
    {
        /// <summary>
        /// 特殊购买列表
        /// </summary>
        public ConfChargeSpecialDisplayItem[] special_charges;
    }

    /// <summary>
    /// 特殊购买
    /// </summary>
    [Serializable]
    [XmlType("chargespecialdisplayitem")]
    public class ConfChargeSpecialDisplayItem
    {
        /// <summary>
        /// 该特殊购买中包含的充值商品ID
        /// </summary>
        public int charge_id;
        /// <summary>
        /// 该特殊购买的名称(充值商品名称前缀)
        /// </summary>
        public string charge_special_name;
        /// <summary>
        /// 该特殊购买的额外返还数量
        /// </summary>
        public int charge_special_amount;
    }
}
