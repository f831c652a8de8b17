/*
 * Lottery table keyed by id; each award pairs one bonus with an integer weight for weighted picks.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("wishingbottlelotteryitem")]
    public class ConfWishingBottleLotteryItem
    {
        [Serializable]
        [XmlType("lottery_award")]
        public class LotteryAward
        {
            public ConfBonus bonus;
            public int weight;
        }

        [ID]
        public int id;
        public LotteryAward[] lottery_awards;
    }
}
