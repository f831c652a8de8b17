namespace CALTAVIA.Fight
{
    /// <summary>
    /// The special death animations a character view can play.
    /// </summary>
    public enum CharacterSpecialAnimation
    {
        FireDissolve,
        ThunderDissove,
        PoisonDissove,
    }

    /// <summary>
    /// How a character view animates a tweened move.
    /// </summary>
    public enum CharacterTweenMode
    {
    }
}
