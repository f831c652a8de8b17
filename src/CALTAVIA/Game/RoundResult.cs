namespace CALTAVIA.Game
{
    /// <summary>
    /// The result of one peak arena round as GamePeakArenaState.results keeps it, told from the
    /// defender's side: LoseAndNextRound is a round the attacker won. The numbers match
    /// BattleFlag and PeakArenaResult (0 the attacker's win, 1 its defeat, 2 not decided yet),
    /// since the prepare state shows a round's result as a PeakArenaResult pose.
    /// </summary>
    public enum RoundResult
    {
        LoseAndNextRound = 0,
        WinAndNextRound = 1,
        NotYet = 2,
    }
}
