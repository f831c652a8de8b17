/*
 * Quaternion math for the fight logic: building rotations from an axis angle, Euler angles or a
 * look direction, reading Euler angles back, composing rotations and turning vectors. The builders
 * multiply degrees by PI / 360 because a quaternion holds the sine and cosine of half the turn.
 */
using System;

namespace CALTAVIA
{
    /// <summary>
    /// Engine-free rotation quaternion of the fight logic; Euler angles in degrees, applied z, x,
    /// then y.
    /// </summary>
    public partial struct FFQuaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public FFQuaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static FFQuaternion identity { get { return new FFQuaternion(0f, 0f, 0f, 1f); } }

        public static FFQuaternion AngleAxis(float degree, FFVector3 axis)
        {
            // A zero axis normalizes to zero and gives (0, 0, 0, cos of the half angle), which is
            // not a unit rotation unless the angle is 0. Example: 180 degrees about up gives half
            // = PI / 2 and (0, 1, 0, 0).
            FFVector3 n = axis.normalized;
            double half = degree * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new FFQuaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        public static FFQuaternion Eular(FFVector3 euler)
        {
            double k = Math.PI / 360.0;
            double cx = Math.Cos(euler.x * k), sx = Math.Sin(euler.x * k);
            double cy = Math.Cos(euler.y * k), sy = Math.Sin(euler.y * k);
            double cz = Math.Cos(euler.z * k), sz = Math.Sin(euler.z * k);
            // Example: (0, 90, 0) gives cy = sy = 0.707, cx = cz = 1 and sx = sz = 0, so the
            // result is (0, 0.707, 0, 0.707).
            return new FFQuaternion(
                (float)(cy * sx * cz + sy * cx * sz),
                (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz),
                (float)(cy * cx * cz + sy * sx * sz));
        }

        /// <summary>
        /// The rotation that turns forward to the given direction, keeping up as near the world up
        /// as it can; a zero direction gives identity.
        /// </summary>
        public static FFQuaternion LookRotation(FFVector3 forward)
        {
            FFVector3 f = forward.normalized;
            if (f == FFVector3.zero)
            {
                return identity;
            }
            // Up crossed with forward is the right axis. When forward is parallel to up, that
            // cross product is zero, so world right is used instead.
            FFVector3 r = FFVector3.Cross(FFVector3.up, f).normalized;
            if (r == FFVector3.zero)
            {
                r = FFVector3.right;
            }
            FFVector3 u = FFVector3.Cross(f, r);
            // The matrix columns are right, up and forward. The branches use the trace when it is
            // positive, otherwise the largest diagonal term, so s stays well away from zero.
            // Example: forward (0, 0, 1) gives the identity matrix, trace 3, s = 4 and the
            // identity quaternion.
            float m00 = r.x, m01 = u.x, m02 = f.x;
            float m10 = r.y, m11 = u.y, m12 = f.y;
            float m20 = r.z, m21 = u.z, m22 = f.z;
            float trace = m00 + m11 + m22;
            float s;
            if (trace > 0f)
            {
                s = (float)Math.Sqrt(trace + 1f) * 2f;
                return new FFQuaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
            }
            if (m00 > m11 && m00 > m22)
            {
                s = (float)Math.Sqrt(1f + m00 - m11 - m22) * 2f;
                return new FFQuaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
            }
            if (m11 > m22)
            {
                s = (float)Math.Sqrt(1f + m11 - m00 - m22) * 2f;
                return new FFQuaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
            }
            s = (float)Math.Sqrt(1f + m22 - m00 - m11) * 2f;
            return new FFQuaternion((m02 + m20) / s, (m12 + m21) / s, 0.25f * s, (m10 - m01) / s);
        }

        /// <summary>
        /// Euler angles in degrees, each in 0 to 360.
        /// </summary>
        public FFVector3 ToEuler()
        {
            double sinX = 2.0 * (w * x - y * z);
            double ex, ey, ez;
            // Near plus or minus 1 the x angle reaches plus or minus 90 degrees, where y and z
            // turn about the same axis. z is then set to 0 and y carries the whole turn.
            if (Math.Abs(sinX) < 0.9999)
            {
                ex = Math.Asin(sinX);
                ey = Math.Atan2(2.0 * (x * z + w * y), 1.0 - 2.0 * (x * x + y * y));
                ez = Math.Atan2(2.0 * (x * y + w * z), 1.0 - 2.0 * (x * x + z * z));
            }
            else
            {
                ex = Math.Sign(sinX) * Math.PI / 2.0;
                ey = Math.Atan2(-2.0 * (x * z - w * y), 1.0 - 2.0 * (y * y + z * z));
                ez = 0.0;
            }
            return new FFVector3(_Degree(ex), _Degree(ey), _Degree(ez));
        }

        private static float _Degree(double radian)
        {
            // C# % keeps the sign of the dividend, so -90 stays -90 here and the next line lifts
            // it to 270.
            double d = radian * 180.0 / Math.PI % 360.0;
            return (float)(d < 0.0 ? d + 360.0 : d);
        }

        public static FFQuaternion operator *(FFQuaternion a, FFQuaternion b)
        {
            // Hamilton product: the result turns by b first, then by a, so operand order matters.
            return new FFQuaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static FFVector3 operator *(FFQuaternion q, FFVector3 v)
        {
            FFVector3 u = new FFVector3(q.x, q.y, q.z);
            FFVector3 t = 2f * FFVector3.Cross(u, v);
            // Turns v as q v q-conjugate, which holds only for unit quaternions. Example: 90
            // degrees about up, (0, 0.707, 0, 0.707), turns (0, 0, 1) into (1, 0, 0).
            return v + q.w * t + FFVector3.Cross(u, t);
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
        }
    }
}
