/*
 * Serialized activitypointaward record: an activity_point amount, localized name and description,
 * an icon sprite path and bonuses that start as an empty array.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("activitypointaward")]
    public class ConfActivityPointAward
    {
        public int id;
        [Locale]
        public string name;
        [Locale]
        public string desc;
        [Sprite]
        public string icon_path;
        public int activity_point;
        public ConfBonus[] bonuses = new ConfBonus[0];
    }
}
