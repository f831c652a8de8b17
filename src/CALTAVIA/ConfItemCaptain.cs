/*
 * Adds hero_element and exp integers to the base item row.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("itemcaptain")]
    public class ConfItemCaptain : ConfItem
    {
        public int hero_element;
        public int exp;
    }
}
