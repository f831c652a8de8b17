/*
 * A discount shop activity: a shop id, a buy limit, and a table of discounts, each with a discount
 * id, discount value, virtual cash figure and weight.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType(TypeName = "fortunediscountshop")]
    public class ConfFortuneDiscountShop : ConfActivityDetails
    {
        [Serializable]
        [XmlType(TypeName = "discount")]
        public class Discount
        {
            public int discount_id;
            public int discount;
            public int virtual_cash;
            public int weight;
        }

        public int shop_id;
        public Discount[] discounts;
        public int buy_limit;
    }
}
