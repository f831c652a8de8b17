namespace CALTAVIA
{
    /// <summary>
    /// Colour grade of a crystal transport ship, lowest first; code compares grades by this
    /// order (Orange and above are the top grades, Special stands above every colour). The
    /// colours count from White at 0 (quality 1 is colour 0), with None below them.
    /// </summary>
    public enum RaffleColorType
    {
        None = -1,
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
