/*
 * Row keyed by fight-power level, holding a target fight power, a star amount and bonuses.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("growadvicetarget")]
    public class ConfGrowAdviceTarget
    {
        [ID]
        public int fight_power_level;

        public int target_fight_power;

        public int starAmount;

        public ConfBonus[] bonuses;
    }
}
