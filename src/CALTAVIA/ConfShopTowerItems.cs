/*
 * Tower shop item extending ConfShopItem with an optional buy-count reset flag and buy limit,
 * defaulting off.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("shoptower")]
    public class ConfShopTowerItems : ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count = false;

        [Optional]
        public int buy_limit = 0;
    }
}
