/*
 * Stock achievement entry keyed by id: text, a condition type, an integer value and the bonuses
 * granted.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("stockachievement")]
    [LuaConf(false)]
    public class ConfStockAchievement
    {
        /// <summary>
        /// Explicit values 0 to 2 fix each condition's numeric form: entered days, total fund and
        /// lifetime.
        /// </summary>
        public enum ConditionType
        {
            EnterDays = 0,
            TotalFund = 1,
            LifeTime = 2,
        }

        [ID]
        public int id;

        public string text;

        public ConditionType achievement_type;

        public int value;

        public ConfBonus[] bonuses;
    }
}
