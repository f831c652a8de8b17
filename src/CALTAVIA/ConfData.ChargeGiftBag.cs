using System;
using System.Xml.Serialization;

namespace CALTAVIA {
    /// <summary>
    /// 充值礼包
    /// </summary>
    [Serializable]
    [XmlType("chargegiftbag")]
    public class ConfChargeGiftBag {
        /// <summary>
        /// 限时
        /// </summary>
        public enum GetTimeLimitType {
            /// <summary>
            /// None comes first, so an unset field reads as "no time limit".
            /// </summary>
            None,
            /// <summary>
            /// Monday through Sunday follow in this order, so their underlying values are 1 to 7.
            /// Reordering them changes what stored values mean.
            /// </summary>
            Monday,
            Tuesday,
            Wendesday,
            Thursday,
            Friday,
            Saturday,
            Sunday,
            /// <summary>
            /// 常规的礼包，和限时无任何相关的规则
            /// </summary>
            Regular,
        }

        /// <summary>
        /// 礼包类型
        /// </summary>
        public enum GiftBagType {
            /// <summary>
            /// 通用礼包
            /// </summary>
            Normal,
            /// <summary>
            /// 特色礼包
            /// </summary>
            Feature,
            /// <summary>
            /// 基础礼包: the head of a chain of bags (ChargeMan lists only those).
            /// </summary>
            BaseGiftBag,
        }

        /// <summary>
        /// 充值礼包 Id
        /// </summary>
        [ID]
        [Min(1)]
        public int id;
        /// <summary>
        /// 礼包名称
        /// </summary>
        [Locale]
        public string giftBagName;
        /// <summary>
        /// 礼包图标
        /// </summary>
        [Required, Sprite]
        public string iconPath;
        /// <summary>
        /// 礼包折扣显示(1元购，100折)
        /// </summary>
        [Required]
        public string discount;
        /// <summary>
        /// 礼包标价显示(标记删除线的价格)
        /// </summary>
        [Required]
        public float tagPrice;
        /// <summary>
        /// 礼包实际支付显示(该金额为代码中实际支付的金额)
        /// </summary>
        [Required]
        public float actualPrice;
        /// <summary>
        /// 该礼包限定的购买次数（一般礼包为1）
        /// </summary>
        public int purchaseTimeLimit;
        /// <summary>
        /// 上一购买礼包,通过购买该礼包后该礼包为隐藏状态
        /// </summary>
        [RefID(dict = typeof(ConfChargeGiftBag))]
        public int preGiftBagId;
        /// <summary>
        /// 下一继续购买，购买后显示该礼包且该礼包显示特殊提示标识
        /// </summary>
        [RefID(dict = typeof(ConfChargeGiftBag))]
        public int nextGiftBagId;
        /// <summary>
        /// true, refresh time depend on player create. false, fixed refresh time.
        /// </summary>
        public bool needRefresh;
        /// <summary>
        /// 循环刷新时间
        /// </summary>
        public SerializableTimeSpan refreshTimeSpan;
        /// <summary>
        /// 限时类型
        /// </summary>
        public GetTimeLimitType timeLimitType;
        /// <summary>
        /// 当timeLimitType为Regular时，该字段生效
        /// </summary>
        public ConfTimePeriod getTimePeriod;
        /// <summary>
        /// 礼包奖励
        /// </summary>
        public ConfBonus[] bonuses;
        /// <summary>
        /// 返还现金数
        /// </summary>
        public int cashAmount;
        /// <summary>
        /// 礼包类型（通用、特色）
        /// </summary>
        public GiftBagType type;
        /// <summary>
        /// 购买该礼包的开启条件
        /// </summary>
        public GiftBagCondition condition;
    }

    /// <summary>
    /// Purchase gate for a gift bag. A value of 0 in either field means there is no requirement.
    /// </summary>
    [XmlType("giftbagcondition")]
    [Serializable]
    public class GiftBagCondition {
        /// <summary>
        /// (0=无要求)所需vip等级
        /// </summary>
        public int vipLevel;

        /// <summary>
        /// (0=无要求)所需人物等级
        /// </summary>
        public int roleLevel;
    }

    /// <summary>
    /// Same fields as ConfChargeGiftBag, read from the Google-specific table type.
    /// </summary>
    [XmlType("chargegiftbagforgoogle")]
    [Serializable]
    public class ConfChargeGiftBagForGoogle : ConfChargeGiftBag {
        
    }

    /// <summary>
    /// Same fields as ConfChargeGiftBag, read from the ATM-specific table type.
    /// </summary>
    [XmlType("chargegiftbagforatm")]
    [Serializable]
    public class ConfChargeGiftBagForATM : ConfChargeGiftBag {
        
    }
}
