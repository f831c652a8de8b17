/*
 * Adds implicit conversions both ways between the fight math structs and the matching UnityEngine
 * types, copying components one to one. Engine values can then be passed where fight types are
 * expected, and the other way round.
 */
using UnityEngine;

namespace CALTAVIA
{
    // The fight math types meet the engine's types here.
    public partial struct FFVector3
    {
        public static implicit operator Vector3(FFVector3 v)
        {
            return new Vector3(v.x, v.y, v.z);
        }

        public static implicit operator FFVector3(Vector3 v)
        {
            return new FFVector3(v.x, v.y, v.z);
        }

        /// <summary>
        /// Converts the engine vector and reuses the tolerant FFVector3 equality, so vectors closer
        /// than 1e-5 compare equal.
        /// </summary>
        public static bool operator ==(FFVector3 a, Vector3 b)
        {
            return a == (FFVector3)b;
        }

        public static bool operator !=(FFVector3 a, Vector3 b)
        {
            return !(a == b);
        }
    }

    public partial struct FFVector2
    {
        public static implicit operator Vector2(FFVector2 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator FFVector2(Vector2 v)
        {
            return new FFVector2(v.x, v.y);
        }
    }

    public partial struct FFQuaternion
    {
        public static implicit operator UnityEngine.Quaternion(FFQuaternion q)
        {
            return new UnityEngine.Quaternion(q.x, q.y, q.z, q.w);
        }

        public static implicit operator FFQuaternion(UnityEngine.Quaternion q)
        {
            return new FFQuaternion(q.x, q.y, q.z, q.w);
        }
    }

    public partial struct FFColor
    {
        /// <summary>
        /// Components are copied in r, g, b, a order and are not clamped to 0 to 1.
        /// </summary>
        public static implicit operator Color(FFColor c)
        {
            return new Color(c.r, c.g, c.b, c.a);
        }

        public static implicit operator FFColor(Color c)
        {
            return new FFColor(c.r, c.g, c.b, c.a);
        }
    }

    public partial struct FFRotation1
    {
        public UnityEngine.Quaternion ToUnityQuaternion()
        {
            return ToQuaternion();
        }

        public static Vector3 operator *(FFRotation1 r, Vector3 v)
        {
            // The engine vector is converted to the fight type and rotated by FFRotation1's own
            // operator. The result is converted back on return, and the Vector2 overload below
            // does the same.
            return r * (FFVector3)v;
        }

        public static Vector2 operator *(FFRotation1 r, Vector2 v)
        {
            return r * (FFVector2)v;
        }
    }
}
