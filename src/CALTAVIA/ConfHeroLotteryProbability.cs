    /*
     * Weight settings for one quality within a lottery bag and mode: a base weight, a delta, and
     * optional special weights listed by times and by intervals.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("herolotteryprobability")]
        public class ConfHeroLotteryProbability
        {
           [ID]
           public int id;
           public int lottery_bag_id;
           public int quality;
           public LotteryCurrencyMode lottery_type;
           public int base_weight;
           public int weight_delta;

           [Optional]
           public SpecialWeight[] special_times;

           [Optional]
           public SpecialWeight[] special_intervals;

        }
    }
