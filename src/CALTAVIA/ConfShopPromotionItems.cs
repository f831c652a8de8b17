/*
 * Promotion shop item: extends ConfShopItem with charge value, original price, discount, purchase
 * limit and an optional base addition defaulting to 0.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("shoppromotion")]
    public class ConfShopPromotionItems : ConfShopItem
    {
        public int charge_value;
        public int original_price;
        public int discount;
        [Optional]
        public int base_addition=0;
        public int buy_limit;
    }
}
