namespace CALTAVIA.Game
{
    /// <summary>
    /// Leaderboard thumbnails; the values are the ranking types the thumbnails open.
    /// </summary>
    public enum LeaderboardThumbnail
    {
        Turntable = RankingType.RankingCrystalTransport,
    }
}
