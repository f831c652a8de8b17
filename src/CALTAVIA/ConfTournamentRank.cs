/*
 * ConfTournamentRank holds rank data: an id, a localized name, an icon and icon level, a star
 * limit, star rules, award lists for awards, daily, win and lose, and optional next-rank and
 * next-season rank ids. The normal and peak subclasses add no fields and both use XML type rank.
 * Each subclass has a lose-streak class whose id RefID names that rank class and which carries
 * robot fight-power ratio bounds. ConfTournamentAreaRankingAward groups ConfTournamentRankingAward
 * entries under an open_area_day.
 */
using System;

namespace CALTAVIA
{
    public class ConfTournamentRank
    {
        [ID]
        public int id;
        [Locale]
        public string name;
        [Sprite]
        public string icon;
        public int icon_level;
        public int max_star;
        public bool lose_star_at_this_rank;
        public bool bonus_star_when_win_streak;
        [Optional]
        public ConfBonus[] awards;
        [Optional]
        public ConfBonus[] daily_awards;
        /// <summary>
        /// Of the four award arrays in this class, only win_awards is not tagged Optional.
        /// </summary>
        public ConfBonus[] win_awards;
        [Optional]
        public ConfBonus[] lose_awards;
        [Optional]
        public int next_rank;
        [Optional]
        public int next_season_init_rank;
    }

    [Serializable, System.Xml.Serialization.XmlType("rank")]
    public class ConfNormalTournamentRank:ConfTournamentRank
    {

    }


    [Serializable, System.Xml.Serialization.XmlType("protection")]
    public class ConfNormalTournamentLoseStreak
    {
        [ID]
        [RefID(dict = typeof(ConfNormalTournamentRank))]
        public int id;
        public int lose_streak;
        public float robot_fightpower_min_ratio;
        public float robot_fightpower_max_ratio;
    }
    [Serializable, System.Xml.Serialization.XmlType("rank")]
    public class ConfPeakTournamentRank : ConfTournamentRank
    {

    }


    [Serializable, System.Xml.Serialization.XmlType("protection")]
    public class ConfPeakTournamentLoseStreak
    {
        [ID]
        [RefID(dict = typeof(ConfPeakTournamentRank))]
        public int id;
        public int lose_streak;
        public float robot_fightpower_min_ratio;
        public float robot_fightpower_max_ratio;
    }


    [Serializable, System.Xml.Serialization.XmlType("tournamentrankingaward")]
    public class ConfTournamentAreaRankingAward
    {
        /// <summary>
        /// The ID tag sits on open_area_day, since this class has no separate id field.
        /// </summary>
        [ID]
        public int open_area_day;
        public ConfTournamentRankingAward[] rankingrewards;
    }
}
