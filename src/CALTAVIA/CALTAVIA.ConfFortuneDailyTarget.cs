/*
 * A daily target entry: an objective condition, bonuses and an open level, plus an optional server
 * backup flag, path-find target and custom description.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType(TypeName = "fortunedailytarget")]
    public class ConfFortuneDailyTarget : ConfActivityDetails
    {
        public ObjectiveCondition target_condition;
        public ConfBonus[] bonuses;
        public int open_level;
        [Optional]
        public bool server_backup_when_complete;
        [Optional]
        public ConfPathFind path_find;
        [Optional]
        [Locale]
        public string customize_description;
    }
}
