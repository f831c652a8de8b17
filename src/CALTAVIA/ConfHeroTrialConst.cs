/*
 * Hero trial constants: Locale reminder keys, each paired with a property returning its
 * translation through Locale.L, followed by limits, reset times, costs, sprite names, preload
 * bundle paths and a weekly open window.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("herotrialconst")]
    public class ConfHeroTrialConst
    {
        /// <summary>
        /// Each Locale field keeps the raw key for serialization; read the text through the
        /// matching property, which calls Locale.L on every access.
        /// </summary>
        [Locale]
        public string buy_cleanout_reminder;
        public string BuyCleanoutReminder { get { return Locale.L(buy_cleanout_reminder); } }
        [Locale]
        public string reset_challenge_times_costs_diamond_reminder;
        public string ResetChallengeTimesCostsDiamondReminder { get { return Locale.L(reset_challenge_times_costs_diamond_reminder); } }
        [Locale]
        public string rule;
        public string Rule { get { return Locale.L(rule); } }
        [Locale]
        public string chapter_locked_reminder;
        public string ChapterLockedReminder { get { return Locale.L(chapter_locked_reminder); } }
        [Locale]
        public string none_of_cleanouts_reminder;
        public string NoneOfCleanoutsReminder { get { return Locale.L(none_of_cleanouts_reminder); } }
        [Locale]
        public string challenge_level_repeatedly_reminder;
        public string ChallengeLevelRepeatedlyReminder { get { return Locale.L(challenge_level_repeatedly_reminder); } }
        [Locale]
        public string level_locked_reminder;
        public string LevelLockedReminder { get { return Locale.L(level_locked_reminder); } }

        public int max_free_cleanout_count;
        public int max_level_challenge_reset_count;
        [Required]
        public SerializableTimeSpan chapter_cleanout_reset_time;
        [Required]
        public SerializableTimeSpan level_challenge_reset_time;
        public ConfCost cleanout_cost;
        public float partner_difficulty_decrease_ration;
        public string SpNameCannotAwardFirstPass;
        public string SpNameCanAwardFirstPass;
        public string SpNameHasAwardedFirstPass;
		[RefID(dict = typeof(ConfShopItem))]
		public int cleanoutShopHideID;
        public int critical_rate;
        public ConfCost buy_challenge_cost;
        /// <summary>
        /// Four fixed preload bundle slots, numbered 0 to 3, kept as separate fields rather than an
        /// array.
        /// </summary>
        public string PreLoadBundlePath0;
        public string PreLoadBundlePath1;
        public string PreLoadBundlePath2;
        public string PreLoadBundlePath3;
        /// <summary>
        /// Schedule fields: a start offset in days, a refresh interval, and begin and end
        /// day-of-week numbers each paired with a time of day.
        /// </summary>
        public int beginDaysAfterServerBornTime;
        public int refreshTimeInterval;
        public int beginDayOfWeek;
        public SerializableTimeSpan beginTime;
        public int endDayOfWeek;
        public SerializableTimeSpan endTime;
        /// <summary>
        /// Cleanout tuning: a level threshold, a fight power ratio, and the furthest chapter and
        /// level index reachable by cleanout.
        /// </summary>
        public int new_cleanout_level;
        public float new_cleanout_fightpower_ratio;
        public int max_cleanout_to_chapter;
        public int max_cleanout_to_levelindex;
    }
}
