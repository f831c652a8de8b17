namespace CALTAVIA.Game
{
    /// <summary>
    /// The outcome of one peak arena fight for the attacker, recorded as the round's result
    /// (the same numbers as RoundResult: victory 0, defeat 1).
    /// </summary>
    public enum BattleFlag
    {
        Battle_Victory = 0,
        Battle_Defeat = 1,
    }
}
