/*
 * Row keyed by fight-power level that gives an urgent-growth ratio and the systems to advise on at
 * that level.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("growadvice")]
    public class ConfGrowAdvice
    {
        [ID]
        public int fight_power_level;

        public int urgent_grow_ratio;

        public ConfGrowAdviceSystem[] systems;
    }
}
