namespace CALTAVIA
{
    /// <summary>
    /// Faction Routine Dungeon Point Reward
    /// </summary>
    public class DataFactionRoutineDungeonPointReward
    {
        /// <summary>
        /// Chapter ID
        /// </summary>
        public int ChapterId { get; set; }

        /// <summary>
        /// Reward index
        /// </summary>
        public int RewardIndex { get; set; }

        /// <summary>
        /// Content
        /// </summary>
        public ConfBonus Content { get; set; }

        /// <summary>
        /// Collected
        /// </summary>
        public bool Collected { get; set; }

        /// <summary>
        /// Collector ID
        /// </summary>
        public long CollectorId { get; set; }

        /// <summary>
        /// Collector
        /// </summary>
        public string Collector { get; set; }

        /// <summary>
        /// Ordinal.
        /// 
        /// The indentity of the reward.
        /// </summary>
        public int Ordinal { get; set; }
    }
}
