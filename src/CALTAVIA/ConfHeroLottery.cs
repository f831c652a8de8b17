    /*
     * One entry in a lottery bag: the hero it yields, its base weight, flags for showing it in the
     * money and cash lotteries and for vibrating, and optional weight-control groups.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herolottery")]
        public class ConfHeroLottery
        {
            [ID]
            public int id;
            public int lottery_bag_id;
            public int hero_id;
            public bool show_in_money_lottery;
            public bool show_in_cash_lottery;
            public int base_weight;
            public bool vibrate_in_lottery;

            [Optional]
            public LotteryFaction[] fractions;
        }
    }
