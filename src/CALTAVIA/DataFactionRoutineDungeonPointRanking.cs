namespace CALTAVIA
{
    /// <summary>
    /// Faction Routine Dungeon Point Ranking
    /// </summary>
    public class DataFactionRoutineDungeonPointRanking
    {
        /// <summary>
        /// Player ID
        /// </summary>
        public long PlayerId { get; set; }

        /// <summary>
        /// Ranking
        /// </summary>
        public int Ranking { get; set; }

        /// <summary>
        /// Point
        /// </summary>
        public int Point { get; set; }
    }
}
