/*
 * Unlock row per id: a required list of conditions, optional slot costs and required item costs,
 * each held as an array.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("heropotentialunlock")]
    public class ConfHeroPotentialUnlock
    {
        [ID]
        public int id;
        [Required]
        public ConfHeroPotentialSlotUnlockCondition[] conditions;
        [Optional]
        public ConfCost[] slot_costs;
        [Required]
        public ConfCost[] item_costs;
    }
}
