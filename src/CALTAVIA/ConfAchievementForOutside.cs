/*
 * Holds one serialized achievementforoutside record: an ID-tagged id whose RefID names ConfTask,
 * plus optional localized name and description text.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("achievementforoutside")]
    public class ConfAchievementForOutside
    {
        #region Fields
        [ID, RefID(dict = typeof(ConfTask))]
        public int id;
        [Locale, Optional]
        public string name;
        [Locale, Optional]
        public string desc;
        #endregion
    }
}
