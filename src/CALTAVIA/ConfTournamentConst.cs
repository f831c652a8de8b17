/*
 * Holds serialized tournament constants and the TimeRange helper used for its challenge windows.
 * TimeRange compares a seconds count with the Seconds values of its begin and end
 * SerializableTimeSpan as a half-open window. Three protection classes share the XML type name
 * protection: one holds role and match server-day bounds, and two hold robot fight-power ratio
 * bounds keyed by ids whose ID tag sets AllowZeroId.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("tournamentconst")]
    public class ConfTournamentConst
    {

        public TimeRange[] challenge_times;
        public float matching_min_time;
        public float matching_max_time;
        [RefID(dict = typeof(ConfDungeon))]
        public int dungeon_id;
        [RefID(dict = typeof(ConfDungeon))]
        public int bo3_dungeon_id;
        public int free_challenge_count;
        [RefID(dict = typeof(ConfShopItem))]
        public int challengeCountShopHideID;
        [RefID(dict = typeof(ConfShopItem))]
        public int challengeBo3CountShopHideID;
        public SerializableTimeSpan statement_time;
        public SerializableTimeSpan begin_fight_notice_time;
        [Range(0f, 1f)]
        public float match_hero_model_probability;
        [RefID(dict = typeof(ConfHero))]
        public int[] match_hero_models;
        public SerializableTimeSpan daily_awards_statement_time;
        public int season_award_mail_id;
        public int daily_award_mail_id;
        public int open_server_day;

        [Optional]
        public int rank_protection;
        public int number_of_top_tournament;
        public int invitation_to_top_tournament_mail_id;

        public int[] remote_roll_message_types;//远程切磋例如王者跑马灯。
        public int[] local_roll_message_types;//局部滚动广播，例如同一个服的切磋战况。
        public int open_bo3_day;
    }
    public class TimeRange
    {
        public SerializableTimeSpan begin_time;
        public SerializableTimeSpan end_time;

        /// <summary>
        /// Converts each bound with ToTimeSpan, formats it with TimeUtil.FormatTimeSpanDetailByHM,
        /// and joins the two results with a hyphen.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}-{1}", TimeUtil.FormatTimeSpanDetailByHM(begin_time.ToTimeSpan()), TimeUtil.FormatTimeSpanDetailByHM(end_time.ToTimeSpan()));
        }

        /// <summary>
        /// Includes begin and excludes end. With begin_time.Seconds 36000 and end_time.Seconds
        /// 43200, an input of 36000 gives true and 43200 gives false. If end is not after begin, no
        /// value passes. totalSeconds must be on the same scale as SerializableTimeSpan.Seconds.
        /// </summary>
        public bool IsInclude(long totalSeconds)
        {
            return (totalSeconds >= begin_time.Seconds && totalSeconds < end_time.Seconds);
        }

        /// <summary>
        /// At exactly end_time.Seconds this returns true while IsInclude returns false, so those
        /// two never agree on one value.
        /// </summary>
        public bool IsEarlierThan(long totalSeconds)
        {
            return end_time.Seconds <= totalSeconds;
        }

        /// <summary>
        /// At exactly begin_time.Seconds both this method and IsInclude return true, so a caller
        /// that checks both sees an overlap at the start.
        /// </summary>
        public bool IsLaterThan(long totalSeconds)
        {
            return totalSeconds <= begin_time.Seconds;
        }
    }

    [Serializable, System.Xml.Serialization.XmlType("protection")]
    public class ConfTournamentCrossServerProtection
    {
        public int role_server_days_min;
        public int role_server_days_max;
        public int match_server_days_min;
        public int match_server_days_max;
    }


    [Serializable, System.Xml.Serialization.XmlType("protection")]
    public class ConfTournamentDailyProtection
    {
        /// <summary>
        /// The ID tag here sets AllowZeroId = true, unlike the plain ID tags elsewhere.
        /// </summary>
        [ID(AllowZeroId = true)]
        public int id;
        public float robot_fightpower_min_ratio;
        public float robot_fightpower_max_ratio;
    }

    [Serializable, System.Xml.Serialization.XmlType("protection")]
    public class ConfPeakTournamentDailyProtection
    {
        [ID(AllowZeroId = true)]
        public int id;
        public float robot_fightpower_min_ratio;
        public float robot_fightpower_max_ratio;
    }
}
