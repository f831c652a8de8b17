/*
 * Serialized dailytasktab record: an ID-tagged integer key and a localized tab name.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("dailytasktab")]
    public class ConfDailyTaskTab
    {
        [ID]
        public int id;
        [Locale]
        public string name;
    }
}
