namespace CALTAVIA.Game
{
    /// <summary>
    /// The pose the prepare state gives the heroes for a round, from the attacker's side: the
    /// finished duel maps a win to 0 and a defeat to 1; a round without a result is a draw.
    /// </summary>
    public enum PeakArenaResult
    {
        Win = 0,
        Lose = 1,
        Draw = 2,
    }
}
