/*
 * Defines one candidate gem in the gem lottery: its ConfItem id, a base weight, its lottery bag,
 * two display flags and optional weight controls.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("gemlottery")]
    public class ConfGemLottery
    {
        [ID]
        public int id;

        [RefID(dict = typeof(ConfItem))]
        public int gem_id;

        public int base_weight;

        public int lottery_bag_id;

        public bool show_in_lottery;

        public bool vibrate_in_lottery;

        [Optional]
        public LotteryWeightControl[] weightControls;
    }
}
