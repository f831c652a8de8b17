/*
 * Serialized title tab: an ID-tagged key, a localized name and an icon sprite path.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("titletab")]
    public class ConfTitleTab
    {
        [ID]
        public int id;
        [Locale]
        public string name;
        [Sprite]
        public string icon_path;

    }
}
