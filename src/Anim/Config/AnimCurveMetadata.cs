/*
 * Serializable curve data: a base with the curve kind, a custom kind number and a disabled flag, a
 * generic layer adding the keyframe array, and one concrete class per value type. The XmlInclude
 * list lets XmlSerializer write and read each concrete curve through a base-typed field, so a new
 * curve class must be added there too.
 */
using System;

namespace Anim.Config
{
	[Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(AnimFloatCurve))]
	[System.Xml.Serialization.XmlInclude(typeof(AnimVector2Curve))]
	[System.Xml.Serialization.XmlInclude(typeof(AnimVector3Curve))]
	[System.Xml.Serialization.XmlInclude(typeof(AnimCustomCurve))]
	[System.Xml.Serialization.XmlInclude(typeof(AnimCameraEffectCurve))]
	public abstract class AnimCurveMetadata
	{
		public CurveType curveType;
		public int customCurveType;
		public bool disabled;
	}

	[Serializable]
	public abstract class AnimCurveMetadata<T> : AnimCurveMetadata
	{
		public AnimKeyFrame<T>[] keyframes;
	}

	[Serializable]
	public class AnimFloatCurve : AnimCurveMetadata<float>
	{
	}

	[Serializable]
	public class AnimVector2Curve : AnimCurveMetadata<Vector2>
	{
	}

	[Serializable]
	public class AnimVector3Curve : AnimCurveMetadata<Vector3>
	{
	}

	[Serializable]
	public class AnimCustomCurve : AnimCurveMetadata<CustomCurveKey>
	{
	}

	[Serializable]
	public class AnimCameraEffectCurve : AnimCurveMetadata<CameraEffectParam>
	{
	}
}
