using CALTAVIA;

namespace Unique
{
    /// <summary>
    /// The 2D regions of the XZ plane that MathUtility tests (x is world x, y is world z).
    /// </summary>
    public struct Circle2D : MathUtility.IShape2D
    {
        public FFVector2 center;
        public float radius;
        public FFVector2 dir;   // the way the circle faces (unit length); its area does not depend on it
    }

    /// <summary>
    /// A wedge of a circle around dir (unit length); angle_0_1 is the half-angle as a share of pi.
    /// </summary>
    public struct Sector2D : MathUtility.IShape2D
    {
        public FFVector2 center;
        public FFVector2 dir;
        public float radius;
        public float angle_0_1;
    }

    /// <summary>
    /// A rectangle turned to dir (unit length); halfSize.y is measured along dir, halfSize.x across.
    /// </summary>
    public struct Rectangle2D : MathUtility.IShape2D
    {
        public FFVector2 center;
        public FFVector2 dir;
        public FFVector2 halfSize;
    }

    public struct Ring2D : MathUtility.IShape2D
    {
        public FFVector2 center;
        public float innerRadius;
        public float outerRadius;
    }
}
