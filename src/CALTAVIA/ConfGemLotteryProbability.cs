/*
 * Weighting row for a lottery bag and quality. It has a base weight, a weight delta, and optional
 * special weights listed under times and under intervals.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("gemlotteryprobability")]
    public class ConfGemLotteryProbability
    {
        [ID]
        public int id;

        public int lottery_bag_id;

        public int quality;

        public int base_weight;

        public int weight_delta;

        [Optional]
        public SpecialWeight[] special_times;

        [ Optional]
        public SpecialWeight[] special_intervals;
    }
}
