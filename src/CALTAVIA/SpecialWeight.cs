    /*
     * Pairs an interval with a weight. ConfHeroLotteryProbability uses it for both special_times
     * and special_intervals.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("special_weight")]
        public class SpecialWeight
        {
            public int interval;
            public int weight;
        }
    }
