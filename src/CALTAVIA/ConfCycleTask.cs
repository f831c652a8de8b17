/*
 * Serialized cycletask record with an id, a level and a daily count. The nested Show_Type_Weight
 * rows pair a TaskShowType with a weight and a count range, and each Sub_Cycle_Bonuses entry holds
 * its own bonus list.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("cycletask")]
    public class ConfCycleTask
    {
        [ID]
        public int id;
        public int level;
        public int everyday_count;
        /// <summary>
        /// None of these arrays has an initializer, so each stays null unless loaded data sets it.
        /// </summary>
        public Show_Type_Weight[] show_type_weights;
        public Sub_Cycle_Bonuses[] cycle_bonuses;
        public int[] sub_cycle_tasks;

        #region internal structs

        [Serializable, System.Xml.Serialization.XmlType("sub_cycle_bonuses")]
        public class Sub_Cycle_Bonuses
        {
            public ConfBonus[] bonuses;
        }

        [Serializable, System.Xml.Serialization.XmlType("show_type_weight")]
        public class Show_Type_Weight
        {
            public TaskShowType show_type;
            public int weight;
            public ConfRange count_range;
        }

        #endregion
    }
}
