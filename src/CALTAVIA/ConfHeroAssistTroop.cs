/*
 * Assist troop row keyed by id with two opening level values.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("heroassisttroop")]
    public class ConfHeroAssistTroop
    {
        [ID]
        public int id;
        public int open_lv;
        public int troop_open_lv;
    }
}
