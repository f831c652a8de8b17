/*
 * Tracks one chapter of faction routine dungeons: the dungeons built lazily from Conf, the points
 * earned as they are cleared, and the point reward stages the faction draws from. UpdateDungeon
 * applies a progress report to the matching dungeon and adds its reward points once it reaches
 * zero. It then marks the chapter finished at the total and adds newly crossed point thresholds to
 * AvailableRewardCount. Reward stages are built on first use from the thresholds, the point reward
 * configs and the distribution for the faction's level, and UpdateReward and
 * MarkPointRewardAcquired record takes in AcquiredRewardCount. Reset drops the cached dungeons,
 * stages and counts so they rebuild on next use.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// Faction Routine Dungeon Chapter
    /// </summary>
    public class DataFactionRoutineDungeonChapter
    {
        #region Private Methods and Fields

        /// <summary>
        /// totalPoints caches SumDungeonPoints, and dungeonIdIndices maps DungeonId to the same
        /// objects held in dungeons. pointRewardStages has one slot per threshold, and a slot stays
        /// null where that stage has no bonuses.
        /// </summary>
        int totalPoints;
        List<DataFactionRoutineDungeon> dungeons;
        Dictionary<int, DataFactionRoutineDungeon> dungeonIdIndices;
        DataFactionRoutineDungeonPointRewardStage[] pointRewardStages;

        #endregion

        #region Properties

        /// <summary>
        /// Conf
        /// </summary>
        public ConfFactionRoutineDungeonChapter Conf { get; set; }

        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            get
            {
                if (null == Conf)
                {
                    return 0;
                }

                return Conf.id;
            }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get
            {
                if (null == Conf)
                {
                    return string.Empty;
                }

                return Locale.L(Conf.name);
            }
        }

        /// <summary>
        /// Title
        /// </summary>
        public string Title
        {
            get
            {
                if (null == Conf)
                {
                    return string.Empty;
                }

                return Locale.L(Conf.title);
            }
        }

        /// <summary>
        /// Introduction
        /// </summary>
        public string Introduction
        {
            get
            {
                if (null == Conf)
                {
                    return string.Empty;
                }

                return Locale.L(Conf.introduction);
            }
        }

        /// <summary>
        /// BackgroundImage
        /// </summary>
        public string BackgroundImage
        {
            get
            {
                if (null == Conf)
                {
                    return string.Empty;
                }

                return Conf.background_sprite;
            }
        }

        /// <summary>
        /// BackgroundTextureOrdinal
        /// </summary>
        public int BackgroundTextureOrdinal
        {
            get
            {
                if (null == Conf)
                {
                    return 0;
                }

                return Conf.bg3d_ordinal;
            }
        }

        /// <summary>
        /// Reward list when dungeon chapter firt cleared
        /// </summary>
        public ConfBonus[] FirstTimeClearBonuses
        {
             get
             {
                 if (null == Conf)
                 {
                     // A missing Conf yields an empty array rather than null.
                     return new ConfBonus[0];
                 }

                 return Conf.first_time_clear_bonuses;
             }
        }

        /// <summary>
        /// Available point reawrd count
        /// </summary>
        public int AvailableRewardCount { get; private set; }

        /// <summary>
        /// Acquired reward count
        /// </summary>
        public int AcquiredRewardCount { get; private set; }

        /// <summary>
        /// ReceivedFirstTimeClearBonuses
        /// </summary>
        public bool ReceivedFirstTimeClearBonuses { get; set; }

        /// <summary>
        /// PrevChapter
        /// </summary>
        public DataFactionRoutineDungeonChapter PrevChapter { get; set; }

        /// <summary>
        /// NextChapter
        /// </summary>
        public DataFactionRoutineDungeonChapter NextChapter { get; set; }

        /// <summary>
        /// Unlocked
        /// </summary>
        public bool Unlocked { get; set; }

        /// <summary>
        /// Finished
        /// </summary>
        public bool Finished { get; set; }

        /// <summary>
        /// EarnedPoints
        /// </summary>
        public int EarnedPoints { get; set; }

        /// <summary>
        /// TotalPoints
        /// </summary>
        public int TotalPoints
        {
            get
            {
                // The sum is recomputed on every read while it is zero or less, so a chapter whose
                // dungeons carry no points never caches it.
                if (totalPoints <= 0)
                {
                    totalPoints = SumDungeonPoints();
                }

                return totalPoints;
            }
        }

        /// <summary>
        /// Dungeons
        /// </summary>
        public TempList<DataFactionRoutineDungeon> Dungeons
        {
            get
            {
                if (null == dungeons)
                {
                    InitDungeons();
                }

                // Hands out a pooled TempList filled from the internal list, so callers that add
                // or remove entries don't change the chapter's dungeons.
                var list = TempList<DataFactionRoutineDungeon>.Alloc();
                list.AddRange(dungeons);
                return list;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// GetConfPointRewards
        /// 
        /// Index is 0-based.
        /// </summary>
        public ConfBonus[] GetConfPointRewards(int index)
        {
            // Returns null for a negative or too-large index, a missing Conf or point_rewards
            // array, or a null entry; otherwise it returns that entry's variations, so index 0
            // reads point_rewards[0].
            if (index < 0)
            {
                return null;
            }

            if (null == Conf || null == Conf.point_rewards)
            {
                return null;
            }

            if (index >= Conf.point_rewards.Length)
            {
                return null;
            }

            ConfFactionRoutineDungeonPointReward section = null;
            section = Conf.point_rewards[index];
            if (null == section)
            {
                return null;
            }

            return section.variations;
        }

        #endregion

        #region Privates Methods

        void InitDungeons()
        {
            // Both collections are created before the Conf check, so when Conf is missing
            // UpdateDungeon finds an empty dictionary rather than null.
            dungeons = new List<DataFactionRoutineDungeon>();
            dungeonIdIndices = new Dictionary<int, DataFactionRoutineDungeon>();

            if (null == Conf)
            {
                return;
            }

            ConfFactionRoutineDungeon confDungeon = null;
            DataFactionRoutineDungeon dungeon = null;
            ConfFactionRoutineDungeon[] dungeonConfSet = Conf.dungeons;

            int count = 0;
            if (null != dungeonConfSet)
            {
                count = dungeonConfSet.Length;
            }

            if (count <= 0)
            {
                return;
            }

            for (int i = 0; i < count; ++i)
            {
                if (null == (confDungeon = dungeonConfSet[i]))
                {
                    continue;
                }

                dungeon = new DataFactionRoutineDungeon();
                dungeon.Conf = confDungeon;
                // A positive starting value keeps Finished false until the first progress update
                // sets the real value.
                dungeon.Progress = 1000000;

                // A repeated DungeonId replaces the earlier entry in the dictionary while both
                // stay in the list, so updates reach only the later one.
                dungeonIdIndices[dungeon.DungeonId] = dungeon;
                dungeons.Add(dungeon);
            }
        }

        /// <summary>
        /// Initialize the point reward stages.
        /// </summary>
        public void InitPointRewards()
        {
            // Every early return leaves pointRewardStages null, so GetRewardStage calls this again
            // on each access until the configuration lines up.
            int[] thresholds = Config.factionroutinedungeonconst.reward_quilification_points;
            if (null == thresholds)
            {
                return;
            }

            int numberOfThresholds = thresholds.Length;
            // A missing Conf is treated as having no point rewards.
            ConfFactionRoutineDungeonPointReward[] pointRewards = null == Conf ? null : Conf.point_rewards;
            // Stage i pairs threshold i with point_rewards[i], so both arrays must have the same
            // length; a mismatch builds no stages.
            if (null == pointRewards || pointRewards.Length != numberOfThresholds)
            {
                return;
            }

            // determine reward count distributed for the faction
            int level = 0;
            // Players who aren't decent members of a faction get the distribution for level 0.
            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                level = Bean<LocalUserFactionMan>.Instance.MyFaction.Level;
            }

            var distributions
                = Config.Get<ConfFactionRoutineDungeonRewardCountDistribution>(level, true);
            
            if (null == distributions || null == distributions.distributed_counts)
            {
                return;
            }
            
            DataFactionRoutineDungeonPointRewardStage pointStage = null;
            ConfBonus[] possibleBonuses = null;
            pointRewardStages = new DataFactionRoutineDungeonPointRewardStage[numberOfThresholds];
            for (int i = 0; i < numberOfThresholds; ++i)
            {
                if (null == (possibleBonuses = GetConfPointRewards(i)))
                {
                    continue;
                }

                pointStage = new DataFactionRoutineDungeonPointRewardStage();
                // Init throws if possibleBonuses and distributed_counts differ in length, and the
                // exception leaves this method with the stage array already assigned but only
                // partly filled.
                pointStage.Init(possibleBonuses, distributions.distributed_counts);
                pointRewardStages[i] = pointStage;
            }
        }

        /// <summary>
        /// UpdateDungeon
        /// </summary>
        public void UpdateDungeon(DataFactionRoutineDungeonProgress progress)
        {
            if (null == progress)
            {
                return;
            }

            // Builds the dungeons on demand, so a progress report that arrives before any read of
            // Dungeons still finds its target.
            if (null == dungeons)
            {
                InitDungeons();
            }

            DataFactionRoutineDungeon dungeon = null;
            if (!dungeonIdIndices.TryGetValue(progress.DungeonId, out dungeon))
            {
                return;
            }

            // Reports for a cleared dungeon are ignored, so its reward points are added only once.
            if (dungeon.Finished)
            {
                return;
            }

            int prevEarnedPoints = EarnedPoints;

            dungeon.Progress = progress.Progress;
            dungeon.CurrentChallenger = progress.CurrentChallenger;
            dungeon.CurrentChallengerId = progress.CurrentChallengerId;
            dungeon.FatalAttackBlower = progress.FatalAttackBlower;
            dungeon.FatalAttackBlowerId = progress.FatalAttackBlowerId;

            if (dungeon.Finished)
            {
                EarnedPoints += dungeon.RewardPoint;
            }

            // Finished never goes back to false here. For example, EarnedPoints 40 plus a cleared
            // dungeon worth 20 gives 60: with TotalPoints 60 the chapter finishes, and thresholds
            // 30, 50 and 60 with a previous total of 40 add two to AvailableRewardCount.
            Finished = Finished || EarnedPoints >= TotalPoints;
            CheckRewardAchieved(prevEarnedPoints);
        }

        /// <summary>
        /// UpdatePointReward
        /// </summary>
        public void UpdateReward(int stageIndex, DataFactionRoutineDungeonPointReward update)
        {
            if (null == update)
            {
                return;
            }
            var stage = GetRewardStage(stageIndex);
            if (null == stage)
            {
                return;

            }
            var wasMine = stage.TookMyShare;
            stage.Update(update);
            // Counts only a change from not taken to taken, so repeated updates for the same stage
            // don't raise AcquiredRewardCount twice.
            if (!wasMine && stage.TookMyShare)
            {
                ++AcquiredRewardCount;
            }
        }

        /// <summary>
        /// MarkSelfPointReward
        /// </summary>
        public void MarkPointRewardAcquired(
            int stageIndex,
            int rewardOrdinal,
            int variation, 
            long myId,
            string myName)
        {
            var stage = GetRewardStage(stageIndex);
            if (null != stage)
            {
                // Take records the collector but doesn't set TookMyShare, so this method sets it
                // and counts the acquisition itself.
                stage.Take(rewardOrdinal, variation, myId, myName);
                stage.TookMyShare = true;
                ++AcquiredRewardCount;
            }
        }

        /// <summary>
        /// Reset
        /// </summary>
        public void Reset()
        {
            // Resetting totalPoints to 0 makes TotalPoints recompute, and nulling dungeons and
            // pointRewardStages makes the next access rebuild them. EarnedPoints, Finished,
            // Unlocked and the chapter links are left as they are.
            totalPoints = 0;

            if (null != dungeons)
            {
                dungeons.Clear();
                dungeons = null;
            }

            if (null != dungeonIdIndices)
            {
                dungeonIdIndices.Clear();
            }

            pointRewardStages = null;

            AvailableRewardCount = 0;
            AcquiredRewardCount = 0;
        }

        /// <summary>
        /// Get reward stage contents.
        /// </summary>
        public TempList<DataFactionRoutineDungeonPointReward> GetPointRewards(int stageIndex)
        {
            var stage = GetRewardStage(stageIndex);
            if (null != stage)
            {
                return stage.All;
            }

            // An unknown stage gives an empty pooled list rather than null.
            return TempList<DataFactionRoutineDungeonPointReward>.Alloc();
        }

        /// <summary>
        /// GetRewardTotalCount
        /// </summary>
        public int GetRewardTotalCount(int stageIndex, int variation)
        {
            var stage = GetRewardStage(stageIndex);
            return null == stage ? 0 : stage.GetTotalCount(variation);
        }

        /// <summary>
        /// GetRewardRemainingCount
        /// </summary>
        public int GetRewardRemainingCount(int stageIndex, int variation)
        {
            var stage = GetRewardStage(stageIndex);
            return null == stage ? 0 : stage.GetRemainingCount(variation);
        }

        /// <summary>
        /// Check whether the identified faction reward is available to take.
        /// </summary>
        public bool IsPointRewardAvailable(int stageIndex)
        {
            // Stages open in index order by count: with AvailableRewardCount 2, stages 0 and 1
            // report available and stage 2 does not.
            return AvailableRewardCount > stageIndex;
        }

        /// <summary>
        /// Check whether the identified faction reward is has been token by self.
        /// 
        /// Faction rewards can only be taken once per-faction funciton. If some
        /// one has already taken the reward, others don't have the chance
        /// anymore.
        /// </summary>
        public bool IsPointRewardTaken(int stageIndex)
        {
            // True only when the stage exists and the local role's take is recorded in it;
            // HasAcquiredPointReward gives the same result.
            var stage = GetRewardStage(stageIndex);
            return null != stage && stage.TookMyShare;
        }

        /// <summary>
        /// Check whether one has taken the reward of the specifed index.
        /// </summary>
        public bool HasAcquiredPointReward(int stageIndex)
        {
            var stage = GetRewardStage(stageIndex);
            return null != stage && stage.TookMyShare;
        }

        #endregion

        #region Privates Methods

        DataFactionRoutineDungeonPointRewardStage GetRewardStage(
            int stageIndex)
        {
            if (null == pointRewardStages)
            {
                // Stages are built lazily here, and the stage lookups in this class all go through
                // this method.
                InitPointRewards();
            }

            return CollectionUtils.GetItemEx(pointRewardStages, stageIndex);
        }

        int SumDungeonPoints()
        {
            if (null == Conf)
            {
                return 0;
            }

            int totalPoints = 0;
            // A null dungeons array counts as empty and null entries are skipped, which matches
            // the dungeons that InitDungeons builds.
            foreach (var dungeonConf in Conf.dungeons ?? new ConfFactionRoutineDungeon[0])
            {
                if (null == dungeonConf)
                {
                    continue;
                }

                totalPoints += dungeonConf.reward_point;
            }

            return totalPoints;
        }

        void CheckRewardAchieved(int previous)
        {
            int current = EarnedPoints;
            // Points only rise here, so an unchanged or lower total adds nothing.
            if (current <= previous)
            {
                return;
            }

            int[] types = Config.factionroutinedungeonconst.reward_quilification_points;
            foreach (var type in types)
            {
                // Counts each threshold above previous and up to current, so one jump can open
                // several stages, and a threshold equal to previous is not counted again.
                if (type > previous && type <= current)
                {
                    ++AvailableRewardCount;
                }
            }
        }
        #endregion
    }
}
