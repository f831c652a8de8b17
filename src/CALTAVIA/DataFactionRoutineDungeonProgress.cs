namespace CALTAVIA
{
    /// <summary>
    /// Faction Routine Dungeon Progress
    /// </summary>
    public class DataFactionRoutineDungeonProgress
    {
        /// <summary>
        /// Chapter ID
        /// </summary>
        public int ChapterId { get; set; }

        /// <summary>
        /// Dungeon ID
        /// </summary>
        public int DungeonId { get; set; }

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
    }
}
