namespace CALTAVIA.Fight
{
    /// <summary>
    /// Shape of an FFCollider: a circle, or a rectangle aligned with the world axes.
    /// </summary>
    public enum ColliderType
    {
        Circle,
        AxisAlignedRectangle,
    }
}
