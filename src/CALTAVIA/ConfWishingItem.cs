/*
 * Wishing item row: an item RefID to ConfItem, unlock conditions, and the item count and wishing
 * points that one exchange unit covers.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("wishingitem")]
    public class ConfWishingItem
    {
        /// <summary>
        /// Each condition carries a type, optional Locale text, an optional integer range and an
        /// optional DateTime range; an absent integer stays 0 and an absent date stays
        /// DateTime.MinValue.
        /// </summary>
        [Serializable]
        [XmlType("unlock_condition")]
        public class UnlockCondition
        {
            public WishingPointUnlockConditionType unlock_condition_type;
            [Locale]
            [Optional]
            public string unlock_desc;
            [Optional]
            public int min_value;
            [Optional]
            public int max_value;
            [Optional]
            public DateTime min_date;
            [Optional]
            public DateTime max_date;
        }
        [ID]
        public int id;
        [RefID(dict = typeof(ConfItem))]
        public int item_id;
        public UnlockCondition[] unlock_conditions;
        public int one_unit_exchange_count;
        public int one_unit_exchange_wishing_point;
    }
}
