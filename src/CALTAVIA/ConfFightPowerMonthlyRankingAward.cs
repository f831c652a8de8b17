/*
 * Serialized monthly award row pairing a max_rank value with a bonus array that has no
 * initializer.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("fightpowermonthlyrankingaward")]
    public class ConfFightPowerMonthlyRankingAward
    {
        [ID]
        public int id;
        public int max_rank;
        public ConfBonus[] bonuses;
    }
}
