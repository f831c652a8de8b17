/*
 * Gives the faction routine dungeon UI its localized texts, one static property per text. Every
 * getter calls Locale.L with a fixed key on each read, and nothing is cached, so the result
 * follows whatever Locale.L returns at that moment. The key's middle segment groups texts into
 * messages, labels and dialogs. Callers use these properties instead of repeating key strings.
 */
using System;
using LitJson;

namespace CALTAVIA
{
    public static class FactionRoutineDungeonStrings
    {
        /// <summary>
        /// Uses a message key; NoMoreChances below has its own key, so the two texts can differ.
        /// </summary>
        public static string AllChallengeChancesUsedUp
        {
            get { return Locale.L("ui.faction_routine_dungeon.message.no_chance_left"); }
        }

        /// <summary>
        /// Label for the battle time window, read through its own label key.
        /// </summary>
        public static string BusinessHour
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.battle_hour"); }
        }

        /// <summary>
        /// The only dialog key here, used for buying extra challenge chances.
        /// </summary>
        public static string BuyChallengeChance
        {
            get { return Locale.L("ui.faction_routine_dungeon.dialog.buy_chance"); }
        }

        /// <summary>
        /// ChapterFinished and ChapterLocked are separate labels, so each chapter state has its own
        /// text.
        /// </summary>
        public static string ChapterFinished
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.chapter_finished"); }
        }

        public static string ChapterLocked
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.chapter_locked"); }
        }

        /// <summary>
        /// ChapterProgress, PointProgress and Progress below use three different keys, so each
        /// progress display can have its own wording.
        /// </summary>
        public static string ChapterProgress
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.chapter_progress"); }
        }

        public static string ChapterUnlockCondition
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.chapter_unlock_condition"); }
        }

        public static string DungeonFinished
        {
            get { return Locale.L("ui.faction_routine_dungeon.message.dungeon_finished"); }
        }

        /// <summary>
        /// Read through a key whose segment differs from the usual label segment; it is returned
        /// exactly as given.
        /// </summary>
        public static string DungeonRecommendedFightPower
        {
            get { return Locale.L("ui.faction_routine_dungeon.lable.fight_power"); }
        }

        /// <summary>
        /// Caption for the dialog shown with first-clear bonuses.
        /// </summary>
        public static string FirstTimeClearBonusDialogCaption
        {
            get { return Locale.L("ui.faction_routine_dungeon.lable.first_clear_dialog_caption"); }
        }

        public static string LockedChapterName
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.locked_chapter_name"); }
        }

        public static string MemberFightPower
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.member_fight_power"); }
        }

        public static string MemberPoints
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.member_points"); }
        }

        /// <summary>
        /// MostAdvancedChapter and MostAdvancedChapterInRewards read different keys, so the reward
        /// screen can word it differently.
        /// </summary>
        public static string MostAdvancedChapter
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.most_advanced_chapter"); }
        }

        public static string MostAdvancedChapterInRewards
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.most_advanced_reward"); }
        }

        public static string NoMoreChances
        {
            get { return Locale.L("ui.faction_routine_dungeon.message.no_more_chances"); }
        }

        public static string OffTime
        {
            get { return Locale.L("ui.faction_routine_dungeon.message.off_time"); }
        }

        public static string OtherChallenging
        {
            get { return Locale.L("ui.faction_routine_dungeon.message.other_challenging"); }
        }

        public static string OutOfRanking
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.out_of_ranking"); }
        }

        public static string PointNotReached
        {
            get { return Locale.L("ui.faction_routine_dungeon.message.point_not_reached"); }
        }

        public static string PointProgress
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.point_progress"); }
        }

        /// <summary>
        /// The four prize properties map each rank to a key of its own; their names and keys do not
        /// follow one numbering pattern.
        /// </summary>
        public static string PointRewardFirstPrize
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.the_first_prize"); }
        }

        public static string PointRewardFourthPrize
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.four_prize"); }
        }

        public static string PointRewardSecondPrize
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.two_prize"); }
        }

        public static string PointRewardThirdPrize
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.third_prize"); }
        }

        public static string Progress
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.progress"); }
        }

        public static string QualificationPoints
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.qualification_points"); }
        }

        /// <summary>
        /// Message for a reward that has already been taken.
        /// </summary>
        public static string RewardAlreadyAcquired
        {
            get { return Locale.L("ui.faction_routine_dungeon.message.reward_already_acquired"); }
        }

        public static string RewardCount
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.reward_count"); }
        }

        public static string RewardOrdinal
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.reward_ordinal"); }
        }

        /// <summary>
        /// The three Settings properties share the settings label prefix: chapter name, current
        /// chapter and previous chapter.
        /// </summary>
        public static string SettingsChapterName
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.settings_chapter_name"); }
        }

        public static string SettingsCurrentChapter
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.settings_current"); }
        }

        public static string SettingsPreviousChapter
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.settings_previous"); }
        }

        /// <summary>
        /// Returns only the localized text for the time ranking format key; no formatting happens
        /// here.
        /// </summary>
        public static string TimeRankingFormat
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.time_ranking_format"); }
        }

        /// <summary>
        /// VipInsufficient and VipLimit are separate labels with keys of their own.
        /// </summary>
        public static string VipInsufficient
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.vip_insufficient"); }
        }

        public static string VipLimit
        {
            get { return Locale.L("ui.faction_routine_dungeon.label.vip_limit"); }
        }
    }
}
