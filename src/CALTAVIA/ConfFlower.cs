/*
 * Flower config entry: id, count, optional localized name, icon, a ConfCost, a ConfBonus and a
 * closeness amount.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("flower")]
    public class ConfFlower
    {
        public int id;
        public int count;

        [Locale, Optional]
        public string name;
        [Sprite]
        public string icon;

        public ConfCost cost;

        public ConfBonus bonus;

        public int closeness;
    }
}
