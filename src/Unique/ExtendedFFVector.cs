using CALTAVIA;

namespace Unique
{
    /// <summary>
    /// Vector tests within the float IsZero tolerance, and ground-plane helpers.
    /// </summary>
    public static class ExtendedFFVector
    {
        public static bool IsZero(FFVector3 v)
        {
            return v.IsZero();
        }

        public static bool IsZero(FFVector2 v)
        {
            return v.IsZero();
        }

        public static bool EqualsEx(FFVector3 a, FFVector3 b)
        {
            return a.EqualsEx(b);
        }

        public static bool EqualsEx(FFVector2 a, FFVector2 b)
        {
            return a.EqualsEx(b);
        }

        public static float SqrDistanceWithoutHeight(FFVector3 a, FFVector3 b)
        {
            return a.SqrDistanceWithoutHeight(b);
        }

        /// <summary>
        /// The direction on the ground plane (y dropped), of unit length; zero stays zero.
        /// </summary>
        public static FFVector3 NormalizedWithoutHeight(this FFVector3 v)
        {
            return v.ToVector3WithoutHeight().normalized;
        }
    }
}
