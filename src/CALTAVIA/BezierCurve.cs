/*
 * Evaluates a Bezier curve by repeated linear interpolation of a copy of its control points, and
 * walks along it by distance. Start measures the whole curve once. Each MoveStep then turns a
 * distance into a parameter step, clamped at the end value, until IsFinished reports true.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// A Bezier curve over any number of control points: InterpolatePosition maps 0..1 onto the
    /// curve, and Start/MoveStep walk it by distance.
    /// </summary>
    public class BezierCurve
    {
        public List<FFVector3> ControlPoints = new List<FFVector3>();

        private float _current;
        private float _end;
        private float _length;

        public void SetControlPoints(FFVector3[] points)
        {
            ControlPoints.Clear();
            ControlPoints.AddRange(points);
        }

        public void AddControlPoint(FFVector3 point)
        {
            ControlPoints.Add(point);
        }

        /// <summary>
        /// Works on a copy, so ControlPoints is never changed. Each pass lerps neighbours and
        /// leaves one point fewer; the last one left is the result. With A, B, C and t = 0.5, the
        /// first pass gives mid(A,B) and mid(B,C), and the second gives their midpoint. A single
        /// point returns itself, and an empty list returns zero.
        /// </summary>
        public FFVector3 InterpolatePosition(float t)
        {
            if (ControlPoints.Count == 0) return FFVector3.zero;
            var points = ControlPoints.ToArray();
            for (int n = points.Length - 1; n > 0; --n)
                for (int i = 0; i < n; ++i)
                    points[i] = FFVector3.Lerp(points[i], points[i + 1], t);
            return points[0];
        }

        /// <summary>
        /// Sums the straight chords between segments + 1 evenly spaced parameter values. This is a
        /// chord approximation of the curve's length.
        /// </summary>
        public float GetCurveLength(int segments)
        {
            float length = 0f;
            FFVector3 last = InterpolatePosition(0f);
            for (int i = 1; i <= segments; ++i)
            {
                FFVector3 p = InterpolatePosition((float)i / segments);
                length += FFVector3.Distance(last, p);
                last = p;
            }
            return length;
        }

        /// <summary>
        /// Must run before MoveStep. The length is always measured over the whole 0..1 curve with
        /// 20 chords, not just over from..to.
        /// </summary>
        public void Start(float from, float to)
        {
            _current = from;
            _end = to;
            _length = GetCurveLength(20);
        }

        public bool IsFinished()
        {
            return _current >= _end;
        }

        public FFVector3 MoveStep(float distance)
        {
            // Distance over total length gives the parameter increment. With length 10 and
            // distance 2, t grows by 0.2 and is clamped at _end. A zero length jumps straight to
            // the end. The actual distance covered per step varies where the curve's speed
            // changes.
            _current = _length > 0f ? System.Math.Min(_end, _current + distance / _length) : _end;
            return InterpolatePosition(_current);
        }
    }
}
