/*
 * Maps an id to a sprite name and a color string.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("onetimecolor")]
    public class ConfOneTimeColor
    {
        [ID]
        public int id;
        public string sprite_name;
        public string color;
    }
}
