namespace CALTAVIA
{
    /// <summary>
    /// Colour grade of a crystal transport ship, lowest first; code compares grades by this
    /// order (Orange and above are the top grades, Special stands above every colour).
    /// </summary>
    public enum RaffleColorType
    {
        None,
        White,
        Green,
        Blue,
        Purple,
        Orange,
        Red,
        Golden,
        Special,
    }
}
