/*
 * Describes one achievement level as plain serialized data: a level number, localized name, icon
 * sprite path, point values and a bonus list.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("achievementlevel")]
    public class ConfAchievementLevel
    {
        #region Fields

        public int level;
        [Locale]
        public string name;
        [Sprite]
        public string icon_path;
        public string level_name;
        public int achievement_point_start;
        public int achievement_point;
        /// <summary>
        /// The initializer gives an empty array rather than null, and loaded data may replace it.
        /// </summary>
        public ConfBonus[] bonuses = new ConfBonus[0];

        #endregion
    }
}
