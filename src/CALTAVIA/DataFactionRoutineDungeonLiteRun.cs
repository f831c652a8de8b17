using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// Faction Routine Dungeon Lite Run
    /// </summary>
    public class DataFactionRoutineDungeonLiteRun
    {
        /// <summary>
        /// Used challenges
        /// </summary>
        public int UsedChallenges { get; set; }

        /// <summary>
        /// Bought additional challenges
        /// </summary>
        public int BoughtAddtionalChallenges { get; set; }

        /// <summary>
        /// First clear reward acuquired chapter ids
        /// </summary>
        public List<int> FirstClearRewardAcuquiredChapterIds { get; set; }
    }
}
