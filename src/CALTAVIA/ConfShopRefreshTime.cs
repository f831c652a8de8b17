/*
 * Shop refresh schedule: for each shop type, an array of auto-refresh time strings, plus one time
 * string for resetting refresh counts.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("shoprefreshtimes")]
    public  class ConfShopRefreshTime 
    {
        /// <summary>
        /// Nested entry that binds a ConfShopConst.ShopType to its times.
        /// </summary>
        [Serializable]
        [XmlType("shop_auto_refresh")]
        public class ShopAutoRefresh
        {
            public ConfShopConst.ShopType shop_type;
            public string[] times;
        }
        public ShopAutoRefresh[] auto_refresh_shops;
        public string refresh_count_reset_time;
    }
}
