/*
 * Serialized stocktype record: an ID-tagged integer key and a name string.
 */
using System;


namespace CALTAVIA
{
    [LuaConf(false)]
    [Serializable, System.Xml.Serialization.XmlType("stocktype")]
    public class ConfStockType
    {
        [ID]
        public int id;
        public string name;
    }
}
