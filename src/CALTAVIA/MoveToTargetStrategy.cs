namespace CALTAVIA
{
    /// <summary>
    /// How a unit moves to its target: along a navigation path, straight at it, or straight at it
    /// unless a capsule cast finds something in the way.
    /// </summary>
    public enum MoveToTargetStrategy
    {
        None,
        Normal,
        Navigation,
        NoNavigation,
        CapsuleCastBeforeNavigation,
    }
}
