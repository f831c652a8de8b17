namespace CALTAVIA.Game
{
    /// <summary>
    /// The common HUD's lists; the values are the ranking types the lists open.
    /// </summary>
    public static class CommonHud
    {
        /// <summary>
        /// The ranking lists behind the top-right buttons.
        /// </summary>
        public enum TopRightList
        {
            War = RankingType.RankingFactionWarPlayerTodayScore,
        }
    }
}
