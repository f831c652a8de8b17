/*
 * Serialized weekly award row: an ID-tagged id, a max_rank value and a bonus array that has no
 * initializer.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("fightpowerweeklyrankingaward")]
    public class ConfFightPowerWeeklyRankingAward
    {
        [ID]
        public int id;
        public int max_rank;
        public ConfBonus[] bonuses;
    }
}
