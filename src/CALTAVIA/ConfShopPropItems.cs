/*
 * Shop item extending ConfShopItem with an optional buy-count reset flag and buy limit, both
 * defaulting off.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("shopitem")]
    public class ConfShopPropItems : ConfShopItem
    {
        [Optional]
        public bool need_reset_buy_count = false;
		
		[Optional]
		public int buy_limit = 0;
    }
}
