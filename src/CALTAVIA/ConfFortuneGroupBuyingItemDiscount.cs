/*
 * Pairs a bought count with a discount value that the Min and Max attributes bound to 1 through
 * 100.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("fortunegroupbuyingitemdiscount")]
    public class ConfFortuneGroupBuyingItemDiscount
    {
        public int boughtCount;

        [Min(1)]
        [Max(100)]
        public int discount;
    }
}
