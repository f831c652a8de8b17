/*
 * Pairs a decoration_value with team attribute packs and a showTips flag, keyed by id.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelanddecorationvalue")]
    public class ConfHomeLandDecorationValue
    {
        [ID]
        public int id;
        public int decoration_value;
        public ConfCommonAttrSetPack[] team_attrs;
        public bool showTips;
    }
}
