using System;
using System.Xml.Serialization;

namespace CALTAVIA {
    /// <summary>
    /// 商品
    /// </summary>
    [XmlType("chargecommodity")]
    [Serializable]
    public class ConfChargeCommodity {
        /// <summary>
        /// 货币 Id
        /// </summary>
        [ID]
        public int id;
        /// <summary>
        /// 界面上是否展示该商品
        /// </summary>
        public bool showInClient;
        /// <summary>
        /// 该充值商品所代表的物品名
        /// </summary>
        [Locale]
        public string name;
        /// <summary>
        /// 该充值商品所代表的物品的图片
        /// </summary>
        [Sprite]
        public string iconPath;
        /// <summary>
        /// 该充值商品所返回的现金数
        /// </summary>
        public int cashAmount;
        /// <summary>
        /// 首次充值是否返回额外现金，返回额外现金的显示数值
        /// </summary>
        [Optional]
        public int[] extraAmount;
        /// <summary>
        /// 代金券返还数量
        /// </summary>
        [Optional]
        public int couponAmount;
        /// <summary>
        /// 该商品充值金额
        /// </summary>
        public float price;
        /// <summary>
        /// 每日可领取的奖励
        /// </summary>
        public ConfBonus dailyGetAmount;
        /// <summary>
        /// 该商品有效时间
        /// </summary>
        public int availableDays;
        /// <summary>
        /// 该商品每日的购买上限
        /// </summary>
        [Optional]
        public int dailyBuyCountLimit;
        /// <summary>
        /// 用于显示充值金额的附加文本
        /// </summary>
        [Optional]
        public string discountStr;
    }

    /// <summary>
    /// Same fields as ConfChargeCommodity, read from the Google-specific table type.
    /// </summary>
    [XmlType("chargecommodityforgoogle")]
    [Serializable]
    public class ConfChargeCommodityForGoogle : ConfChargeCommodity {
        
    }

    /// <summary>
    /// Same fields as ConfChargeCommodity, read from the ATM-specific table type.
    /// </summary>
    [XmlType("chargecommodityforatm")]
    [Serializable]
    public class ConfChargeCommodityForATM : ConfChargeCommodity {
        
    }
}
