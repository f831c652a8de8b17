/*
 * Two-float value type with tolerant equality and a bridge to FFVector3. The == operator allows a
 * small distance, while Equals and GetHashCode compare exact float values. Two vectors can
 * therefore be == yet unequal as dictionary keys.
 */
using System;
using Unique;

namespace CALTAVIA
{
    /// <summary>
    /// Engine-free 2D vector of the fight logic; on the ground plane y stands for the world z.
    /// </summary>
    public partial struct FFVector2
    {
        public float x;
        public float y;

        public FFVector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static FFVector2 zero { get { return new FFVector2(0f, 0f); } }

        public float sqrMagnitude
        {
            get { return x * x + y * y; }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(sqrMagnitude); }
        }

        public FFVector2 normalized
        {
            get
            {
                float m = magnitude;
                // Lengths at or below 1e-5 return zero instead of dividing by a tiny magnitude, so
                // the result can be zero rather than length 1.
                if (m > 1e-05f)
                {
                    return this / m;
                }
                return zero;
            }
        }

        public void Normalize()
        {
            // Replaces this struct's own value; called on a copy, such as one read from a
            // property, it changes only the copy.
            this = normalized;
        }

        public bool IsZero()
        {
            // IsZero and EqualsEx rest on the float IsZero extension from Unique, not on the
            // tolerance used by ==.
            return x.IsZero() && y.IsZero();
        }

        public bool EqualsEx(FFVector2 other)
        {
            return (this - other).IsZero();
        }

        /// <summary>
        /// The point on the ground plane: x stays x, y becomes z, height 0.
        /// </summary>
        public FFVector3 ToVector3WithoutHeight()
        {
            return new FFVector3(x, 0f, y);
        }

        public static float Dot(FFVector2 a, FFVector2 b)
        {
            return a.x * b.x + a.y * b.y;
        }

        public static FFVector2 operator +(FFVector2 a, FFVector2 b)
        {
            return new FFVector2(a.x + b.x, a.y + b.y);
        }

        public static FFVector2 operator -(FFVector2 a, FFVector2 b)
        {
            return new FFVector2(a.x - b.x, a.y - b.y);
        }

        public static FFVector2 operator -(FFVector2 a)
        {
            return new FFVector2(-a.x, -a.y);
        }

        public static FFVector2 operator *(FFVector2 a, float d)
        {
            return new FFVector2(a.x * d, a.y * d);
        }

        public static FFVector2 operator *(float d, FFVector2 a)
        {
            return a * d;
        }

        public static FFVector2 operator /(FFVector2 a, float d)
        {
            return new FFVector2(a.x / d, a.y / d);
        }

        public static bool operator ==(FFVector2 a, FFVector2 b)
        {
            // Vectors are equal when the squared distance is below 1e-10, that is closer than
            // 1e-5. For example, (0, 0) and (0.000005, 0) give 2.5e-11 and compare equal.
            return (a - b).sqrMagnitude < 1e-10f;
        }

        public static bool operator !=(FFVector2 a, FFVector2 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            if (!(other is FFVector2))
            {
                return false;
            }
            FFVector2 v = (FFVector2)other;
            return x.Equals(v.x) && y.Equals(v.y);
        }

        public override int GetHashCode()
        {
            // Built from the exact components, so it agrees with Equals but not with the tolerant
            // ==.
            return x.GetHashCode() ^ (y.GetHashCode() << 2);
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1})", x, y);
        }
    }
}
