/*
 * Wedding shop item extending ConfShopItem with an optional buy-count reset flag, buy limit and
 * discount, each defaulting off.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("shopwedding")]
    public class ConfShopWeddingItems : ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count = false;

        [Optional]
        public int buy_limit = 0;

        [Optional]
        public int discount = 0; //折扣
    }
}
