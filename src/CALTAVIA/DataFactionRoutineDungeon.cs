/*
 * Wraps one routine dungeon's configuration together with its live state: remaining progress, the
 * current challenger and who landed the fatal attack. The ConfDungeon lookup is made lazily from
 * Conf.dungeon_id and cached, and the name, icon and fight-power getters read through it,
 * returning empty or zero when a configuration is missing. GetMainRewardCountBound scales the main
 * bonus count by the basic and full factors and rounds each result up with ExclusiveCeiling.
 */
namespace CALTAVIA
{
    /// <summary>
    /// Faction Routind Dungeon
    /// </summary>
    public class DataFactionRoutineDungeon
    {
        /// <summary>
        /// Conf
        /// </summary>
        public ConfFactionRoutineDungeon Conf { get; set; }

        /// <summary>
        /// Cache for ConfDungeon; while Conf is null or nothing has been found, it stays null and
        /// the lookup runs again on the next access.
        /// </summary>
        ConfDungeon confDungeon;

        /// <summary>
        /// Conf dungeon
        /// </summary>
        public ConfDungeon ConfDungeon
        {
            get
            {
                if (null == confDungeon && null != Conf)
                {
                    confDungeon = Config.Get<ConfDungeon>(Conf.dungeon_id, true);
                }

                return confDungeon;
            }
        }

        /// <summary>
        /// ShallRecommend
        /// </summary>
        public bool ShallRecommend { get; set; }

        /// <summary>
        /// Progress
        /// </summary>
        public int Progress { get; set; }

        /// <summary>
        /// CurrentChallenger
        /// </summary>
        public string CurrentChallenger { get; set; }

        /// <summary>
        /// CurrentChallengerId
        /// </summary>
        public long CurrentChallengerId { get; set; }

        /// <summary>
        /// FatalAttackBlower
        /// </summary>
        public string FatalAttackBlower { get; set; }

        /// <summary>
        /// FatalAttackBlowerId
        /// </summary>
        public long FatalAttackBlowerId { get; set; }

        /// <summary>
        /// Finished
        /// </summary>
        public bool Finished
        {
            // Progress counts down, so zero or below means cleared. Dungeons built by a chapter
            // start at a large positive value, so they read as unfinished until their first
            // update.
            get { return Progress <= 0; }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get
            {
                if (null == ConfDungeon)
                {
                    return string.Empty;
                }

                return ConfDungeon.Name;
            }
        }

        /// <summary>
        /// DungeonId
        /// </summary>
        public int DungeonId
        {
            get
            {
                if (null == Conf)
                {
                    return 0;
                }

                return Conf.dungeon_id;
            }
        }

        /// <summary>
        /// RecommendedFightPower
        /// </summary>
        public long RecommendedFightPower
        {
            get
            {
                if (null == ConfDungeon)
                {
                    return 0;
                }

                return ConfDungeon.req_fight_power;
            }
        }

        /// <summary>
        /// MonsterIcon
        /// </summary>
        public string MonsterIcon
        {
            get
            {
                if (null == ConfDungeon)
                {
                    return string.Empty;
                }

                return ConfDungeon.boss_portrait;
            }
        }

        /// <summary>
        /// MonsterDisplayId
        /// </summary>
        public int MonsterDisplayId
        {
            get
            {
                if (null == Conf)
                {
                    return 0;
                }

                return Conf.monster_display_id;
            }
        }

        /// <summary>
        /// RewardPoint
        /// </summary>
        public int RewardPoint
        {
            get
            {
                if (null == Conf)
                {
                    return 0;
                }

                return Conf.reward_point;
            }
        }

        /// <summary>
        /// Get main reward bounds from dungeon bonus configurations.
        /// </summary>
        /// <param name="min">receives the lower bound</param>
        /// <param name="max">receives the upper bound</param>
        public void GetMainRewardCountBound(out int min, out int max)
        {
            // Both outputs stay 0 when Conf is null or when no bonus has the main type.
            min = max = 0;

            if (null == Conf)
            {
                return;
            }

            var mainBonusType = Config.factionroutinedungeonconst.main_reward_type;
            // Only the first bonus of the main type is used. For example, a count of 5 with
            // factors 1.5 and 2.5 gives 7.5 and 12.5, which round up to min 8 and max 13.
            foreach (var bonus in Conf.challenge_bonuses)
            {
                if (bonus.bonus_type != mainBonusType)
                {
                    continue;
                }

                var bonusCount = bonus.bonus_count;
                min = ExclusiveCeiling(bonusCount * Conf.challenge_bonus_basic_factor);
                max = ExclusiveCeiling(bonusCount * Conf.challenge_bonus_full_factor);
                break;
            }
        }

        /// <summary>
        /// Rounds up any positive fractional part, since float.Epsilon is the smallest positive
        /// float: 7.0 stays 7 and 7.5 becomes 8. The cast truncates toward zero, so a negative
        /// value such as -2.5 gives -2.
        /// </summary>
        int ExclusiveCeiling(float value)
        {
            int floor = (int)value;
            if (value - floor > float.Epsilon)
            {
                ++floor;
            }

            return floor;
        }
    }
}
