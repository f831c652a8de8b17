/*
 * Extension methods that compare float and double values within a fixed tolerance of 1e-6, with
 * strict bounds on both sides; equality tests whether the difference is near zero.
 */
namespace Unique
{
    /// <summary>
    /// Float comparisons within a small tolerance.
    /// </summary>
    public static class ExtendedFloat
    {
        public const float Tolerance = 1e-06f;

        public static bool IsZero(this float value)
        {
            return value < Tolerance && value > -Tolerance;
        }

        public static bool EqualsEx(this float a, float b)
        {
            return IsZero(a - b);
        }

        public static bool GreaterOrEqualsEx(this float a, float b)
        {
            // True when a is strictly larger or within tolerance of b, so 0.9999995f still counts
            // as at least 1f.
            return a > b || EqualsEx(a, b);
        }
    }

    /// <summary>
    /// Double comparisons within a small tolerance.
    /// </summary>
    public static class ExtendedDouble
    {
        public const double Tolerance = 1e-06;

        public static bool IsZero(this double value)
        {
            return value < Tolerance && value > -Tolerance;
        }

        public static bool EqualsEx(this double a, double b)
        {
            return IsZero(a - b);
        }
    }
}
