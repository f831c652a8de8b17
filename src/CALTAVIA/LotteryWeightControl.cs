    /*
     * One weight-control row that pairs a lottery count with a lottery weight, grouped under
     * LotteryFaction.
     */
    using System;
    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [Serializable]
        [XmlTypeAttribute("weightControl")]
        public class LotteryWeightControl
        {
            public int lottery_count;
            public int lottery_weight;
        }
    }
