/*
 * Pairs boss_min_level with damage tiers, each tier holding a float min_ratio and its bonuses.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandbosschallengeaward")]
    public class ConfHomeLandBossChallengeAward
    {
        [Serializable]
        [XmlType("damagebonus")]
        public class DamageBonus
        {
            public float min_ratio;
            public ConfBonus[] bonuses;
        }

        public int boss_min_level;
        public DamageBonus[] damagebonuses;
    }
}
