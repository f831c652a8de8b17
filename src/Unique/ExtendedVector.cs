/*
 * Extension methods for approximate vector comparison and horizontal distance.
 */
using UnityEngine;

namespace Unique
{
    public static class ExtendedVector
    {
        /// <summary>
        /// Two vectors count as equal when every component of their difference passes the float
        /// IsZero check.
        /// </summary>
        public static bool EqualsEx(this Vector3 a, Vector3 b)
        {
            return (a - b).IsZero();
        }

        /// <summary>
        /// Squared distance in the horizontal plane. With a = (3, 5, 4) and b = (0, 1, 0), the y
        /// difference is dropped, leaving (3, 0, 4) and a result of 25.
        /// </summary>
        public static float SqrDistanceWithoutHeight(this Vector3 a, Vector3 b)
        {
            Vector3 delta = a - b;
            delta.y = 0;
            return delta.sqrMagnitude;
        }

        public static bool IsZero(this Vector3 a)
        {
            if (a.x.IsZero() && a.y.IsZero() && a.z.IsZero())
                return true;
            return false;
        }

        public static bool EqualsEx(this Vector2 a, Vector2 b)
        {
            return (a - b).IsZero();
        }

        public static bool IsZero(this Vector2 a)
        {
            if (a.x.IsZero() && a.y.IsZero())
                return true;
            return false;
        }
    }
}
