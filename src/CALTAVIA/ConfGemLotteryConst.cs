/*
 * Holds gem lottery constants: costs for a single draw and a ten-draw, the ticket item id, initial
 * and free draw settings, and two bonus definitions.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("gemlotteryconst")]
    public class ConfGemLotteryConst
    {
        public ConfCost once;

        public ConfCost tenth;

        public int init_lottery_count;

        public int lottery_ticket_id;

        public int free_lottery_count;

        public int free_lottery_elapse;

        public ConfBonus return_bonus;

        public ConfBonus anti_crab_bonus;
    }
}
