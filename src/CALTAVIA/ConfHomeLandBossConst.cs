/*
 * Boss constants: challenge and award limits, top count, fight power rate, a duration, two mail
 * ids, the boss NPC id and optional item ids.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("homelandbossconst")]
    public class ConfHomeLandBossConst
    {
        public int challenge_times;
        public int max_award_times;
        public int number_of_top;
        public int fight_power_rate;
        public SerializableTimeSpan duration;
        public int homeland_boss_challage_mail_id;
        public int homeland_boss_kill_mail_id;
        public int boss_npc_id;
        [Optional]
        public int[] item_ids;
    }
}
