/*
 * Serialized title gain rule: a TitleGetType with integer key and value parameters and a
 * bonus_title id.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("titleget")]
    public class ConfTitleGet
    {
        [ID]
        public int id;

        public TitleGetType get_type;
        public int key;
        public int value;
        public int bonus_title;
    }
}
