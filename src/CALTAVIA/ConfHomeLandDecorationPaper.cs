/*
 * Adds unlock conditions and itemdecoration_id, a RefID to the ConfHomeLandDecorationItem row it
 * links to.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelanddectorationpaper")]
    public class ConfHomeLandDecorationPaper : ConfHomeLandDecorationBase
    {
        public ObjectiveCondition[] paper_unlock_condition;
        [RefID(dict = typeof(ConfHomeLandDecorationItem))]
        public int itemdecoration_id;
    }
}
