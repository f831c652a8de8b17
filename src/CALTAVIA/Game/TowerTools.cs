/*
 * Static helpers for the tower trial mode. They read the highest passed chapter from the run data,
 * the per-hero HP values held by TrialMan, and the score, rank reward and base reward config
 * tables. From these they work out the tower's finish status, compute score points, pick rank and
 * reward rows, and format localized rank range strings. GetCurTowerSatatus combines the loss and
 * all-chapters checks, and GetCurTowerChapterBaseReward relies on GetCurTowerRewardConf to choose
 * its row by the current reset level. Several lookups walk dictionary values in enumeration order,
 * so their results depend on that order.
 */
using LANRAREL;


namespace CALTAVIA.Game
{
    public static class TowerTools
    {
        /// <summary>
        /// 当前显示的章节是否是当前闯塔过的最大章节
        /// </summary>
        public static bool CurrentShowChapterIsLastChapter()
        {
            // True only when MaxPassedChapterId is one below the chapter count. For example, with
            // 10 chapters it must equal 9; the value 10 is instead reported by
            // HasFinishAllChapter.
            return Singleton<DataRun>.Instance.trials.MaxPassedChapterId == Config.towerconst.tower_chapter_count - 1;
        }
        /// <summary>
        /// 通关所有章节
        /// 当值等于章节总数 表示已经通关所有章节
        /// </summary>
        public static bool HasFinishAllChapter()
        {
            return Singleton<DataRun>.Instance.trials.MaxPassedChapterId == Config.towerconst.tower_chapter_count;
        }

        /// <summary>
        /// The tower counts as lost when every hero slot in the troop has a fixed HP value of zero
        /// or less.
        /// </summary>
        public static bool HasLoseCurTower()
        {
            // Starts as lost and flips to false at the first slot with HP above zero.
            bool res = true;
            for (int heroIndex = 0; heroIndex < Config.heroconst.hero_count_per_troop; heroIndex++)
            {
                if (Bean<TrialMan>.Instance.GetTowerHeroAttrHpFixValue(heroIndex) > 0)
                {
                    res = false;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Loss is checked first, so a troop with no HP left reports Lose even if all chapters are
        /// passed. Otherwise the result is FinishAll, else Normal.
        /// </summary>
        public static ETowerFinishStatus GetCurTowerSatatus()
        {
            if (HasLoseCurTower())
            {
                return ETowerFinishStatus.Lose;
            }
            else if (HasFinishAllChapter())
            {
                return ETowerFinishStatus.FinishAll;
            }
            else
            {
                return ETowerFinishStatus.Normal;
            }
        }

        /// <summary>
        /// Points for beating an enemy. A score row is chosen by difficulty, its entry for the
        /// 1-based chapterId is taken, and enemyFightPower is multiplied by the easy or hard
        /// factor, which is stored times 100. The product is rounded up. Every invalid input logs a
        /// crash and returns 1.
        /// </summary>
        public static long GetTowerCanGetPoint(int chapterId, long enemyFightPower, int difficulty, bool isEasy)
        {
            if (chapterId < 1 || chapterId > Config.towerconst.tower_chapter_count)
            {
                LogMan.Crash("GetTowerCanGetPoint called ,Error chapterId {0}", chapterId);
                return 1L;
            }

            ConfTowerScore confTowerScore = null;
            foreach (var item in Config.ReadFullDict<ConfTowerScore>().Values)
            {
                if (item == null)
                {
                    continue;
                }
                // The first row in enumeration order whose min_difficulty is at or below
                // difficulty is taken, with no comparison against later rows.
                if (difficulty >= item.min_difficulty)
                {
                    confTowerScore = item;
                    break;
                }
            }
            if (confTowerScore == null)
            {
                LogMan.Crash("GetTowerCanGetPoint called ,Error difficulty {0}", difficulty);
                return 1L;
            }
            // chapter_scores is indexed by chapterId - 1, so it needs at least chapterId entries.
            if (chapterId > confTowerScore.chapter_scores.Length)
            {
                LogMan.Crash("GetTowerCanGetPoint called ,ConfTowerScore chapter_scores.length is error {0} chapterId is {1}", confTowerScore.chapter_scores.Length, chapterId);
                return 1L;
            }
            var conf = confTowerScore.chapter_scores[chapterId - 1];
            float factor = 0; 
            if (isEasy)
            {
                factor = conf.simple_score_factor_multiply_100 / 100f;
            }
            else
            {
                factor = conf.hard_score_factor_multiply_100 / 100f;
            }
            // For example, fight power 12345 with a simple factor of 150 gives 1.5, so 12345 × 1.5
            // = 18517.5, which rounds up to 18518.
            return FFMathf.CeilToLong(enemyFightPower * factor);

        }

        /// <summary>
        /// Formats the rank band of row left, given the next row right. With no right, the band is
        /// open-ended from left.min_level. If the two min_levels differ by 1, a single rank is
        /// shown. Otherwise the band runs from left.min_level to right.min_level - 1; for example,
        /// 11 and 21 give 11 to 20. A null left logs a crash and returns "error".
        /// </summary>
        public static string GetTowerRankFromConf(ConfTowerRankReward left, ConfTowerRankReward right)
        {
            if (left == null)
            {
                LogMan.Crash("GetTowerRankFromConf called but parameter left is null! ");
                return "error";
            }
            if (right == null)
            {
                return Locale.L("ui_tria_tower_rank_range_format_max", left.min_level);
            }
            else
            {
                if (right.min_level - left.min_level == 1)
                {
                    return Locale.L("ui_tria_tower_rank_range_format_single", left.min_level);
                }
                else
                {
                    return Locale.L("ui_tria_tower_rank_range_format_normal", left.min_level, right.min_level - 1);
                }
            }
        }

        /// <summary>
        /// Finds the band containing curRange: left becomes the largest min_level at or below
        /// curRange, and right the smallest min_level above it. For example, with rows 1, 11 and 21
        /// and curRange 15, left is 11 and right is 21, which is later lowered to 20.
        /// </summary>
        public static string GetRankRange(int curRange)
        {
            int right = int.MaxValue;
            int left = int.MinValue;
            bool hasNextRange = false;
            foreach (var item in Config.ReadFullDict<ConfTowerRankReward>().Values)
            {
                if (item == null)
                {
                    continue;
                }
                if (item.min_level > curRange && right > item.min_level)
                {
                    right = item.min_level;
                    hasNextRange = true;
                }
                else if (item.min_level <= curRange && left < item.min_level)
                {
                    left = item.min_level;
                }
            }
            // Turns the start of the next band into the last rank of this band. When no row lies
            // above curRange, right stays int.MaxValue, and the hasNextRange check below decides
            // the format.
            --right;
            // This happens when the next band starts one above left. For example, left 3 and right
            // 4 becomes 3, so a single rank number is returned as plain text.
            if (right <= left)
            {
                return left.ToString();
            }
            // No row lies above curRange, so the band is open-ended, starting at left.
            if (!hasNextRange)
            {
                return Locale.L("ui_tria_tower_rank_range_format_max", left);
            }
            return Locale.L("ui_tria_tower_rank_range_format_normal", left, right);
        }

        /// <summary>
        /// Picks the row with the largest min_level not above rankValue. Because of the strict
        /// comparison, the earliest such row wins a tie. Returns null when the table is empty or
        /// every min_level exceeds rankValue.
        /// </summary>
        public static ConfTowerRankReward GetFitTowerRankRewardConfig(int rankValue)
        {
            ConfTowerRankReward res = null;
            foreach (var item in Config.ReadFullDict<ConfTowerRankReward>().Values)
            {
                if (item == null)
                {
                    continue;
                }
                if (rankValue >= item.min_level)
                {
                    if (res == null || res.min_level < item.min_level)
                    {
                        res = item;
                    }
                }
            }
            return res;
        }
        /// <summary>
        /// Returns the easy or hard reward list for one chapter, taken from the row that
        /// GetCurTowerRewardConf picks. Returns null if no row fits, or if the chosen array is null
        /// or does not hold exactly one entry per chapter.
        /// </summary>
        public static ConfBonus[] GetCurTowerChapterBaseReward(int chapterId, bool isEasy)
        {
            var conf = GetCurTowerRewardConf();
            if (conf == null)
            {
                LogMan.Warning("GetCurTowerChapterBaseReward called but cann't find fit ConfTowerBaseReward cur resetLevel is {0}", Bean<TrialMan>.Instance.CurTowerResetLevel);
                return null;
            }
            int index = 0;
            // An out-of-range chapterId falls back to index 0, the first chapter, instead of
            // failing. Valid ids 1 to tower_chapter_count map to chapterId - 1.
            if (chapterId < 1 || chapterId > Config.towerconst.tower_chapter_count)
            {
                index = 0;
                LogMan.Warning("GetCurTowerChapterBaseReward called but cur chapter id is invalid! {0} set to 1", chapterId);
            }
            else
            {
                index = chapterId - 1;
            }
            if (isEasy)
            {

                if (conf.simple_chapter_rewards == null || conf.simple_chapter_rewards.Length != Config.towerconst.tower_chapter_count)
                {
                    LogMan.Warning("GetCurTowerChapterBaseReward called ConfTowerBaseReward.simple_chapter_rewards is null or count error level is {0}", conf.level);
                    return null;
                }
                return conf.simple_chapter_rewards[index].rewards;
            }
            else
            {
                if (conf.hard_chapter_rewards == null || conf.hard_chapter_rewards.Length != Config.towerconst.tower_chapter_count)
                {
                    LogMan.Warning("GetCurTowerChapterBaseReward called ConfTowerBaseReward.hard_chapter_rewards is null or count error level is {0}", conf.level);
                    return null;
                }
                return conf.hard_chapter_rewards[index].rewards;
            }
        }
        /// <summary>
        /// Keeps the last row whose level is at or below CurTowerResetLevel and stops at the first
        /// row above it, so rows must be enumerated in ascending level. For example, levels 0, 5
        /// and 10 with reset level 7 give the level-5 row. Returns null when the table is empty or
        /// its first non-null row is already above the reset level.
        /// </summary>
        public static ConfTowerBaseReward GetCurTowerRewardConf()
        {
            int resetLevel = Bean<TrialMan>.Instance.CurTowerResetLevel;
            ConfTowerBaseReward conf = null;
            foreach (var item in Config.ReadFullDict<ConfTowerBaseReward>().Values)
            {
                if (item == null)
                {
                    continue;
                }
                if (item.level > resetLevel)
                {
                    break;
                }
                else
                {
                    conf = item;
                }
            }
            return conf;
        }

        /// <summary>
        /// Uses the same banding rules as GetTowerRankFromConf, but with the arena format keys.
        /// </summary>
        public static string GetRankRangeFromConf(ConfTowerRankReward left, ConfTowerRankReward right)
        {
            if (left == null)
            {
                LogMan.Crash("GetRankRangeFromConf called but parameter left is null! ");
                return "error";
            }
            if (right == null)
            {
                return Locale.L("ui_tria_arena_rank_range_format_max", left.min_level);
            }
            else
            {
                if (right.min_level - left.min_level == 1)
                {
                    return Locale.L("ui_tria_arena_rank_range_format_single", left.min_level);
                }
                else
                {
                    return Locale.L("ui_tria_arena_rank_range_format_normal", left.min_level, right.min_level - 1);
                }
            }
        }
    }
}
