/*
 * Moves this object's transform along a path built from a list of control points. The path is
 * either one Bezier curve over all the points or a straight-line polyline through them. StartTween
 * copies the points from controlVector3s or, when that list is empty, from the world positions of
 * controlTransforms; Update then moves the object over `time` seconds. MoveStep instead advances
 * the curve parameter by a chosen distance per call and caches an estimate of the curve length,
 * which SetControlPoints and StartTween reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Tween Bezier")]
public class TweenBezier : MonoBehaviour
{
	private float moveLeftTime = 1;

	public float time;

	private float _curveLength = -1;

	private float _endPoint = 1f;

	private float _currentPoint;

	private bool isMoving;

	private bool useLocal;

	private bool useLinear;

	public List<Vector3> controlPoints = new List<Vector3>();

	public List<Transform> controlTransforms = new List<Transform>();

	private List<Vector3> controlVector3s = new List<Vector3>();

	private Vector3 lastPos = Vector3.zero;

	private void Update()
	{
		if (isMoving)
		{
			float deltaTime = Time.deltaTime;
			if (moveLeftTime > 0)
			{
				// The parameter rises from 0 to 1 as time runs out; for example, with time 2 and
				// 0.5 seconds left, t is 0.75.
				Vector3 position = InterpolatePosition(1 - moveLeftTime / time);
				if (Vector3.Distance(lastPos, position) > 0.1f)
				{
					lastPos = position;
				}
				if (useLocal)
				{
					transform.localPosition = position;
				}
				else
				{
					transform.position = position;
				}
				moveLeftTime -= deltaTime;
			}
			else
			{
				// Once the time is used up, the object is placed exactly on the last point,
				// because the final frame's t may fall short of 1.
				if (useLocal)
				{
					transform.localPosition = InterpolatePosition(1f);
				}
				else
				{
					transform.position = InterpolatePosition(1f);
				}
				isMoving = false;
			}
		}
	}

	public bool IsMoving()
	{
		return isMoving;
	}

	public bool IsBezier()
	{
		return true;
	}

	public void AddControlPoint(Vector3 point)
	{
		controlPoints.Add(point);
	}

	public void AddControlTransform(Transform tran)
	{
		controlTransforms.Add(tran);
	}

	public void AddControlVector3(Vector3 vec)
	{
		controlVector3s.Add(vec);
	}

	public void ClearControlTransform()
	{
		controlTransforms.Clear();
	}

	public void ClearControlVector3()
	{
		controlVector3s.Clear();
	}

	public void SetControlPoints(IEnumerable<Vector3> points)
	{
		controlPoints.Clear();
		_curveLength = -1f;
		IEnumerator<Vector3> enumerator = points.GetEnumerator();
		while (enumerator.MoveNext())
		{
			controlPoints.Add(enumerator.Current);
		}
	}

	public void StartTween(float startPoint = 0, float endPoint = 1, bool useLocalPos = false, bool useLinearMode = false)
	{
		useLocal = useLocalPos;
		useLinear = useLinearMode;
		controlPoints.Clear();
		_curveLength = -1f;
		int i;
		// The vector list takes priority. If both lists are empty, controlPoints stays empty and
		// every interpolated position is Vector3.zero.
		if (controlVector3s.Count > 0)
		{
			for (i = 0; i < controlVector3s.Count; i++)
			{
				AddControlPoint(controlVector3s[i]);
			}
		}
		else if (controlTransforms.Count > 0)
		{
			for (i = 0; i < controlTransforms.Count; i++)
			{
				AddControlPoint(controlTransforms[i].position);
			}
		}
		// Only MoveStep and IsFinished read these two values.
		_currentPoint = startPoint;
		_endPoint = endPoint;
		isMoving = true;
		moveLeftTime = time;
	}

	public bool IsFinished()
	{
		return _currentPoint >= _endPoint;
	}

	public Vector3 MoveStep(float stepLength)
	{
		if (IsFinished())
		{
			return InterpolatePosition(_endPoint);
		}
		if (_curveLength < 0f)
		{
			_curveLength = GetCurveLength(10);
		}
		// Turns a distance into a first guess of the parameter step; for example, a curve length
		// of 20 and a step of 2 give 0.1.
		float step = stepLength / _curveLength;
		Vector3 start = InterpolatePosition(_currentPoint);
		float low = _currentPoint;
		float high = _currentPoint + step;
		float point = high;
		Vector3 position = InterpolatePosition(point);
		float distance = (start - position).magnitude;
		// Moves forward in guessed steps until the straight-line distance from start reaches
		// stepLength, so the target lies between low and high. If the end of the path is passed
		// first, it stops there.
		while (distance < stepLength)
		{
			if (point >= _endPoint)
			{
				_currentPoint = point;
				return position;
			}
			low = high;
			high += step;
			point = high;
			position = InterpolatePosition(point);
			distance = (start - position).magnitude;
		}
		high = Math.Min(high, _endPoint);
		int iterations = 0;
		// Halves the bracket at most five times, aiming for a distance within 0.0005 of
		// stepLength, so the result can be approximate.
		while (distance - stepLength < -0.0005f || distance - stepLength > 0.0005f)
		{
			iterations++;
			if (iterations > 5)
			{
				break;
			}
			point = (low + high) * 0.5f;
			position = InterpolatePosition(point);
			distance = (start - position).magnitude;
			if (distance > stepLength)
			{
				high = point;
			}
			else
			{
				low = point;
			}
		}
		_currentPoint = point;
		return position;
	}

	private Vector3 InterpolatePosition(float t)
	{
		if (controlPoints.Count == 0)
		{
			return Vector3.zero;
		}
		if (t <= 0f)
		{
			return controlPoints[0];
		}
		if (t >= 1f)
		{
			return controlPoints[controlPoints.Count - 1];
		}
		if (1 == controlPoints.Count)
		{
			return controlPoints[0];
		}
		if (useLinear)
		{
			return LinearPosition(t);
		}
		return CurvePosition(t);
	}

	private Vector3 CurvePosition(float t)
	{
		float oneMinusT = 1f - t;
		int count = controlPoints.Count;
		// Bernstein form: weight starts at (1-t)^(n-1) and is multiplied by t/(1-t) for each
		// point. The binomial is updated from C(n-1,k) to C(n-1,k+1). For 3 points at t=0.5, this
		// gives 0.25·P0 + 0.5·P1 + 0.25·P2. InterpolatePosition keeps t below 1, so the division
		// is safe.
		float weight = Mathf.Pow(oneMinusT, count - 1);
		float ratio = t / oneMinusT;
		int binomial = 1;
		Vector3 position = Vector3.zero;
		int index = 0;
		while (index < count)
		{
			position += weight * binomial * controlPoints[index];
			weight *= ratio;
			binomial = binomial * (count - (index + 1)) / (index + 1);
			index++;
		}
		return position;
	}

	private Vector3 LinearPosition(float t)
	{
		int segmentCount = controlPoints.Count - 1;
		// Each segment gets an equal share of t. With 3 points at t=0.75, the point is the
		// midpoint of P1 and P2.
		float segmentLength = 1f / segmentCount;
		Vector3 a = controlPoints[0];
		Vector3 b = controlPoints[controlPoints.Count - 1];
		float segmentT = 0f;
		for (int i = 1; i <= segmentCount; i++)
		{
			if ((float)i * segmentLength >= t)
			{
				a = controlPoints[i - 1];
				b = controlPoints[i];
				segmentT = (t - (float)(i - 1) * segmentLength) / segmentLength;
				break;
			}
		}
		return Vector3.Lerp(a, b, segmentT);
	}

	public float GetCurveLength(int sampleCount)
	{
		if (controlPoints.Count == 0)
		{
			return 0f;
		}
		float num = 0f;
		Vector3 a = controlPoints[0];
		// Adds up the chords between sampleCount+1 evenly spaced samples, which can only
		// underestimate the arc length. A sampleCount of 0 returns 0.
		for (int i = 1; i <= sampleCount; i++)
		{
			Vector3 vector = InterpolatePosition((float)i / (float)sampleCount);
			num += (vector - a).magnitude;
			a = vector;
		}
		return num;
	}
}
