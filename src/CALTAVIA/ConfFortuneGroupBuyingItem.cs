/*
 * Config row for one group-buying item: the bonus bought, its tag price, a coupon flag, daily
 * per-person and minimum counts, and discount tiers.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("fortunegroupbuyingitem")]
    public class ConfFortuneGroupBuyingItem : ConfActivityDetails
    {
        public ConfBonus buyItem;
        public ConfCost tagPrice;
        public bool useCoupon;
        public int dailyBuyLimitPerPerson;
        public int dailyMinBuyCount;
        public ConfFortuneGroupBuyingItemDiscount[] discountLevels;
    }
}
