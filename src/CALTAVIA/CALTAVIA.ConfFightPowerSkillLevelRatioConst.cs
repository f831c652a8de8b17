/*
 * Holds a float array of skill level ratios used for fight power.
 */
using System;

namespace CALTAVIA
{
    [Serializable]
    [System.Xml.Serialization.XmlType(TypeName="fightpowerskilllevelratioconst")]
    public class ConfFightPowerSkillLevelRatioConst
    {
        public float[] level_ratios;
    }
}
