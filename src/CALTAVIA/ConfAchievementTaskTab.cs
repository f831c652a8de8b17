/*
 * Serialized achievementtasktab record: an ID-tagged integer key and a localized tab name.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("achievementtasktab")]
    public class ConfAchievementTaskTab
    {
        [ID]
        public int id;
        [Locale]
        public string name;
    }
}
