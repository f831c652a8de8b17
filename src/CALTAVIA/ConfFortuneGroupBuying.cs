/*
 * Config row for a group-buying activity: coupon and score return ratios, a random count range,
 * and the coupon bonus.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("fortunegroupbuying")]
    public class ConfFortuneGroupBuying : ConfActivityDetails
    {
        public float couponreturnRatio;
        public float scoreReturnRatio;
        public int randomMinCount;
        public int randomMaxCount;
        public ConfBonus coupon;
    }
}
