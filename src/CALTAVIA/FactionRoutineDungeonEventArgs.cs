/*
 * Plain payload types for the routine-dungeon manager's events: reward acquisitions, chapter
 * progress, dungeon progress, rankings and reward status. They hold data only, filled from server
 * replies and version-sync updates.
 */
using System;
using System.Collections.Generic;
using LANRAREL;

namespace CALTAVIA
{
    /// <summary>
    /// Does not derive from EventArgs. Point rewards fill ChapterId, StageIndex, Ordinal and
    /// Variation, while first-clear rewards fill ChapterId and Bonuses.
    /// </summary>
    public class FactionRoutineDungeonAcquiredRewardEventArgs
    {
        public int ChapterId { get; set; }
        public int StageIndex { get; set; }
        public int Ordinal { get; set; }
        public int Variation { get; set; }
        public ConfBonus[] Bonuses { get; set; }
    }

    public class FactionRoutineDungeonChapterEventArgs : EventArgs
    {
        public int MostAdvancedChapterId { get; set; }
        public int StartingChapterId { get; set; }
        public int CurrentChapterId { get; set; }
        public bool ResetToLastChapter { get; set; }
    }

    public class FactionRoutineDungeonProgressEventArgs : EventArgs
    {
        public IList<DataFactionRoutineDungeonProgress> Dungeons { get; set; }
    }

    public class FactionRoutineDungeonRankingEventArgs : EventArgs
    {
        public DataRank MyRanking { get; set; }
        public TempList<DataRank> Rankings { get; set; }
    }

    public class FactionRoutineDungeonRewardsEventArgs : EventArgs
    {
        /// <summary>
        /// Passed as a whole to the run data's UpdateRewards.
        /// </summary>
        public Dictionary<int, IList<DataFactionRoutineDungeonPointReward>> RewardStatus { get; set; }
    }
}
