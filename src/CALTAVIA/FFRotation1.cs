using System;

namespace CALTAVIA
{
    /// <summary>
    /// Engine-free turn about the world up axis, kept as the unit facing on the ground plane:
    /// x is the world x of the facing and y its world z (identity faces +z). Angles grow
    /// clockwise seen from above, as the engine's yaw does.
    /// </summary>
    public partial struct FFRotation1
    {
        public static FFRotation1 identity = new FFRotation1(0f, 1f);

        private float _x;
        private float _y;

        private FFRotation1(float x, float y)
        {
            _x = x;
            _y = y;
        }

        public float x
        {
            get { return _x; }
        }

        public float y
        {
            get { return _y; }
        }

        /// <summary>
        /// This rotation turned a quarter to the right.
        /// </summary>
        public FFRotation1 Right
        {
            get { return new FFRotation1(_y, -_x); }
        }

        public FFRotation1 Normalized
        {
            get { return LookAt(_x, _y); }
        }

        /// <summary>
        /// Faces the direction (x, y) of the ground plane; a zero direction gives identity.
        /// </summary>
        public static FFRotation1 LookAt(float x, float y)
        {
            float m = (float)Math.Sqrt(x * x + y * y);
            if (m < 1e-06f)
            {
                return identity;
            }
            return new FFRotation1(x / m, y / m);
        }

        public static FFRotation1 LookAt(FFVector2 dir)
        {
            return LookAt(dir.x, dir.y);
        }

        public static FFRotation1 LookAt(FFVector3 dir)
        {
            return LookAt(dir.x, dir.z);
        }

        /// <summary>
        /// Faces from one point to another on the ground plane; when they stand on one spot the
        /// given rotation is kept.
        /// </summary>
        public static FFRotation1 LookFromTo(FFVector3 from, FFVector3 to, FFRotation1 rotation)
        {
            FFVector3 dir = to - from;
            if (dir.x * dir.x + dir.z * dir.z < 1e-10f)
            {
                return rotation;
            }
            return LookAt(dir);
        }

        public static FFRotation1 FromRadian(float radian)
        {
            return new FFRotation1((float)Math.Sin(radian), (float)Math.Cos(radian));
        }

        public static FFRotation1 FromDegree(float degree)
        {
            return FromRadian((float)(degree * Math.PI / 180.0));
        }

        public static FFRotation1 Euler(FFVector3 euler)
        {
            return FromDegree(euler.y);
        }

        public static FFRotation1 Quaternion(FFQuaternion q)
        {
            return LookAt(q * FFVector3.forward);
        }

        public float ToRadian()
        {
            return (float)Math.Atan2(_x, _y);
        }

        public float ToDegree()
        {
            return (float)(ToRadian() * 180.0 / Math.PI);
        }

        public FFVector3 ToEuler()
        {
            float degree = ToDegree();
            return new FFVector3(0f, degree < 0f ? degree + 360f : degree, 0f);
        }

        public FFQuaternion ToQuaternion()
        {
            return FFQuaternion.AngleAxis(ToDegree(), FFVector3.up);
        }

        public FFVector3 ToVector3()
        {
            return new FFVector3(_x, 0f, _y);
        }

        public static float Dot(FFRotation1 a, FFRotation1 b)
        {
            return a._x * b._x + a._y * b._y;
        }

        /// <summary>
        /// Signed angle in degrees (-180 to 180) that turns a to b.
        /// </summary>
        public static float AngleDegree(FFRotation1 a, FFRotation1 b)
        {
            return (-a * b).ToDegree();
        }

        public static FFRotation1 operator *(FFRotation1 a, FFRotation1 b)
        {
            return new FFRotation1(a._x * b._y + a._y * b._x, a._y * b._y - a._x * b._x);
        }

        public static FFVector3 operator *(FFRotation1 r, FFVector3 v)
        {
            return new FFVector3(v.x * r._y + v.z * r._x, v.y, v.z * r._y - v.x * r._x);
        }

        public static FFVector2 operator *(FFRotation1 r, FFVector2 v)
        {
            return new FFVector2(v.x * r._y + v.y * r._x, v.y * r._y - v.x * r._x);
        }

        public static FFRotation1 operator -(FFRotation1 r)
        {
            return new FFRotation1(-r._x, r._y);
        }

        public static bool operator ==(FFRotation1 a, FFRotation1 b)
        {
            return a._x == b._x && a._y == b._y;
        }

        public static bool operator !=(FFRotation1 a, FFRotation1 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is FFRotation1 && this == (FFRotation1)other;
        }

        public override int GetHashCode()
        {
            return _x.GetHashCode() ^ (_y.GetHashCode() << 2);
        }

        public override string ToString()
        {
            return string.Format("({0:F3}, {1:F3})", _x, _y);
        }
    }
}
