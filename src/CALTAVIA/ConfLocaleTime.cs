/*
 * Serialized time record: an ID-tagged key, a mark string and an hour.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("time")]
    public class ConfLocaleTime
    {
        [ID]
        public int id;
        public string mark;
        public int hour;
    }
}
