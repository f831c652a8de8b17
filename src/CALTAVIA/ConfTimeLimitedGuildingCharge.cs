/*
 * Charge offer row tied to an activity id. It has a float price, bonuses, an optional background
 * sprite and a level upper bound.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("timelimitedguildingcharge")]
    public class ConfTimeLimitedGuildingCharge
    {
        [ID]
        public int id;

        public int activity_id;

        public float price;

        public ConfBonus[] bonuses;

        [Optional]
        public string bg_sprite;

        public int level_upper_bound;
    }
}
