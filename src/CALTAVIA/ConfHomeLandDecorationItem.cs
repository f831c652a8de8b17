/*
 * Extends the decoration base with a decoration value, forge costs, team attributes, a ConfModel
 * model reference and UI render placement.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homedectorationitem")]
    public class ConfHomeLandDecorationItem : ConfHomeLandDecorationBase
    {
        public int decoration_value;
        public ConfCost[] forgecosts;
        public ConfCommonAttrSetPack[] team_attrs;
        [RefID(dict = typeof(ConfModel))]
        public int model_id;
        public ConfRenderToUISet ui_bundle_set;
    }
}
