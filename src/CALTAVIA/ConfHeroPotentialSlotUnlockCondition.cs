/*
 * One slot unlock condition: a condition type plus value and count integers read alongside it.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("heropotentialslotunlockcondition")]
    public class ConfHeroPotentialSlotUnlockCondition
    {
        public HeroPotentialSlotUnlockConditionType type;
        public int value;
        public int count;
    }
}
