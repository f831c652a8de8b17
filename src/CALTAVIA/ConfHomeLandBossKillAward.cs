/*
 * Kill awards per boss_min_level, with separate bonus lists for the owner and for others.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandbosskillaward")]
    public class ConfHomeLandBossKillAward
    {
        public int boss_min_level;
        public ConfBonus[] owner_bonuses;
        public ConfBonus[] other_bonuses;
    }
}
