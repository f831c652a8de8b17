/*
 * Serialized top tournament constants. They hold an open day, free challenges and a ConfShopItem
 * id for buying more, and TimeRange windows for challenge, bet and zone selection. They also hold
 * a statement time, three award mail ids, bet and opponent-change costs, and win and lose score
 * rates and bonuses.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("toptournamentconst")]
    public class ConfTopTournamentConst
    {
        public int open_server_day;
        public int free_challenge_count;
        [RefID(dict = typeof(ConfShopItem))]
        public int buy_challenge_hideitem_id;

        public TimeRange challenge_time;
        public TimeRange bet_time;
        public TimeRange select_zone_time;

        public SerializableTimeSpan statement_time;
        public int season_award_mail_id;
        public int season_zone_award_mail_id;
        public int bet_award_mail_id;
        public ConfCost bet_cost;
        public ConfCost change_opponent_cost;
        public float win_score_rate;
        public float lose_score_rate;
        public ConfBonus[] win_bonuses;
        public ConfBonus[] lose_bonuses;
    }
}
