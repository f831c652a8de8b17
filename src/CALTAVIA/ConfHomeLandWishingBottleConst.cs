/*
 * Wishing bottle settings: slot cap, points needed, a lottery id and the bottle item id.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandwishingbottleconst")]
    public class ConfHomeLandWishingBottleConst
    {
        public int max_slot;
        public int wishing_point_need;
        public int wishing_lottery_db;
        public int wishing_bottle_item_id;
    }
}
