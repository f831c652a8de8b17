using System;

namespace Anim.Config
{
	/// <summary>
	/// One key of a curve: its time, value and the tangents on each side; tween false holds the value until the next key.
	/// </summary>
	[Serializable]
	public struct AnimKeyFrame<T>
	{
		public AnimCurveFeature[] features;
		public T inTangent;
		public int index;
		public T outTangent;
		public bool smooth;
		public float time;
		public bool tween;
		public T value;
	}
}
