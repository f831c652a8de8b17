/*
 * Three-float value type for positions and directions in the fight logic, with direction
 * constants, length, normalization, dot and cross products, interpolation, distances and angles.
 * Equality under == is tolerant, while Equals and GetHashCode use exact components. The
 * WithoutHeight and IgnoreY methods drop y and measure on the ground plane only.
 */
using System;
using Unique;

namespace CALTAVIA
{
    /// <summary>
    /// Engine-free 3D vector of the fight logic (x right, y up, z forward).
    /// </summary>
    public partial struct FFVector3
    {
        public float x;
        public float y;
        public float z;

        public FFVector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// Each constant builds a new value on every access.
        /// </summary>
        public static FFVector3 zero { get { return new FFVector3(0f, 0f, 0f); } }
        public static FFVector3 one { get { return new FFVector3(1f, 1f, 1f); } }
        public static FFVector3 forward { get { return new FFVector3(0f, 0f, 1f); } }
        public static FFVector3 back { get { return new FFVector3(0f, 0f, -1f); } }
        public static FFVector3 right { get { return new FFVector3(1f, 0f, 0f); } }
        public static FFVector3 up { get { return new FFVector3(0f, 1f, 0f); } }

        public float sqrMagnitude
        {
            get { return x * x + y * y + z * z; }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(sqrMagnitude); }
        }

        public FFVector3 normalized
        {
            get { return Normalize(this); }
        }

        public void Normalize()
        {
            // Overwrites this value in place; on a copy, such as one returned by a property, only
            // the copy changes.
            this = Normalize(this);
        }

        public bool IsZero()
        {
            return x.IsZero() && y.IsZero() && z.IsZero();
        }

        public bool EqualsEx(FFVector3 other)
        {
            return (this - other).IsZero();
        }

        public float SqrDistanceWithoutHeight(FFVector3 other)
        {
            float dx = x - other.x;
            float dz = z - other.z;
            // Example: (0, 5, 0) and (3, 0, 4) give 9 + 16 = 25, ignoring the height difference of
            // 5; DistanceIgnoreY returns 5 for the same pair.
            return dx * dx + dz * dz;
        }

        public FFVector3 ToVector3WithoutHeight()
        {
            return new FFVector3(x, 0f, z);
        }

        public static FFVector3 Normalize(FFVector3 v)
        {
            float m = v.magnitude;
            // Magnitudes at or below 1e-5 return zero, so a tiny or zero vector never divides by
            // zero; LookRotation tests for that zero result.
            if (m > 1e-05f)
            {
                return v / m;
            }
            return zero;
        }

        public static float Magnitude(FFVector3 v)
        {
            return v.magnitude;
        }

        public static float Dot(FFVector3 a, FFVector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static FFVector3 Cross(FFVector3 a, FFVector3 b)
        {
            // Right-handed as written: Cross(up, forward) is right, (1, 0, 0).
            return new FFVector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static FFVector3 Lerp(FFVector3 a, FFVector3 b, float t)
        {
            // t is not clamped, unlike FFMathf.Lerp, so t = 2 gives b + (b - a).
            return a + (b - a) * t;
        }

        public static float Distance(FFVector3 a, FFVector3 b)
        {
            return (a - b).magnitude;
        }

        public static float DistanceIgnoreY(FFVector3 a, FFVector3 b)
        {
            return (float)Math.Sqrt(a.SqrDistanceWithoutHeight(b));
        }

        /// <summary>
        /// Angle between the two vectors in degrees (0 to 180).
        /// </summary>
        public static float Angle(FFVector3 a, FFVector3 b)
        {
            float d = Dot(a.normalized, b.normalized);
            // Rounding can push the dot of two unit vectors just past 1 or -1, where Acos would
            // return NaN. A zero vector normalizes to zero, which gives a dot of 0 and an angle of
            // 90.
            d = Math.Max(-1f, Math.Min(1f, d));
            return (float)(Math.Acos(d) * 180.0 / Math.PI);
        }

        public static FFVector3 operator +(FFVector3 a, FFVector3 b)
        {
            return new FFVector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static FFVector3 operator -(FFVector3 a, FFVector3 b)
        {
            return new FFVector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static FFVector3 operator -(FFVector3 a)
        {
            return new FFVector3(-a.x, -a.y, -a.z);
        }

        public static FFVector3 operator *(FFVector3 a, float d)
        {
            return new FFVector3(a.x * d, a.y * d, a.z * d);
        }

        public static FFVector3 operator *(float d, FFVector3 a)
        {
            return a * d;
        }

        public static FFVector3 operator /(FFVector3 a, float d)
        {
            return new FFVector3(a.x / d, a.y / d, a.z / d);
        }

        public static bool operator ==(FFVector3 a, FFVector3 b)
        {
            // Vectors are equal when closer than 1e-5, with the squared distance under 1e-10.
            return (a - b).sqrMagnitude < 1e-10f;
        }

        public static bool operator !=(FFVector3 a, FFVector3 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            if (!(other is FFVector3))
            {
                return false;
            }
            FFVector3 v = (FFVector3)other;
            return x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
        }

        public override int GetHashCode()
        {
            // Uses exact components, so vectors that are == within tolerance can still hash
            // differently.
            return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }
}
