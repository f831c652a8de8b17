using System;

namespace Anim.Config
{
	/// <summary>
	/// Extra behaviour carried by a key; span is how many keys ahead it governs.
	/// </summary>
	[Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(AnimCurveFemalePositionFeature))]
	[System.Xml.Serialization.XmlInclude(typeof(AnimCurveRoundFeature))]
	[System.Xml.Serialization.XmlInclude(typeof(AnimCurveSpeedFeature))]
	public abstract class AnimCurveFeature
	{
		public int span;
	}

	[Serializable]
	public class AnimCurveSpeedFeature : AnimCurveFeature
	{
		public AnimFloatCurve speed;
	}

	[Serializable]
	public class AnimCurveRoundFeature : AnimCurveFeature
	{
		public Vector3 round;
		public Vector3 roundLocal;
	}

	[Serializable]
	public class AnimCurveFemalePositionFeature : AnimCurveFeature
	{
		public Vector3 position;
	}
}
