    /*
     * Holds shared lottery settings, such as the initial money and cash lottery counts, the
     * auto-summon interval as a float, a quality value and a list of cash-lottery hint counts.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herolotteryconst")]
        public class ConfHeroLotteryConst
        {
            public int auto_skip_quality;
            public int init_money_lottery_count;
            public int init_cash_lottery_count;
            public float auto_summon_interval;
            public int storage_free_lottery_count;
            public int show_hint_cash_lottery_count;
            public int rare_qualification;
            public int[] show_hint_cash_lottery_count_list;
        }
    }
