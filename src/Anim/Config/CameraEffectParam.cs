/*
 * Camera post-effect settings stored per key on an effect curve, one subclass per effect, each
 * reachable from a base-typed field through XmlInclude. The base gives the field descriptors for
 * the runtime type and a reflection-driven Clear that zeroes value fields. ColorCorrectionEffect
 * extends Clear to build its default, non-zero state.
 */
using System;

namespace Anim.Config
{
	/// <summary>
	/// A post-effect's settings at one key; useDefault takes the camera's own settings instead.
	/// </summary>
	[Serializable]
	[System.Xml.Serialization.XmlInclude(typeof(BloomEffect))]
	[System.Xml.Serialization.XmlInclude(typeof(ColorCorrectionEffect))]
	[System.Xml.Serialization.XmlInclude(typeof(DepthOfFieldEffect))]
	[System.Xml.Serialization.XmlInclude(typeof(FloatValueEffect))]
	[System.Xml.Serialization.XmlInclude(typeof(RadialBlurEffect))]
	[System.Xml.Serialization.XmlInclude(typeof(ScreenInOutEffect))]
	public abstract class CameraEffectParam
	{
		public bool useDefault;

		/// <summary>
		/// The fields the curve evaluators interpolate.
		/// </summary>
		public CustomParamDescriptor[] CalculateDescriptors
		{
			// Passes the runtime type, so a subclass gets descriptors for its own class without
			// overriding this.
			get { return CustomParamDescriptor.Of(GetType()); }
		}

		/// <summary>
		/// Back to a blank effect: every field zero and useDefault off.
		/// </summary>
		public virtual void Clear()
		{
			useDefault = false;
			// GetFields returns the public fields. Each value-typed one gets its default (0, false
			// or a zeroed struct) from Activator.CreateInstance, while reference fields such as
			// curves keep whatever they held.
			foreach (System.Reflection.FieldInfo f in GetType().GetFields())
				if (f.FieldType.IsValueType)
					f.SetValue(this, Activator.CreateInstance(f.FieldType));
		}
	}

	[Serializable]
	public class BloomEffect : CameraEffectParam
	{
		public float characterLightScale;
		public float highAngle;
		public float lowAngle;
		public float threshold;
	}

	[Serializable]
	public class ColorCorrectionEffect : CameraEffectParam
	{
		public AnimFloatCurve blue;
		public AnimFloatCurve green;
		public AnimFloatCurve red;
		public float saturation;

		/// <summary>
		/// Full saturation and each channel passed through unchanged (a straight 0-to-1 curve).
		/// </summary>
		public static ColorCorrectionEffect CreateDefaultEffect()
		{
			ColorCorrectionEffect effect = new ColorCorrectionEffect();
			effect.Clear();
			return effect;
		}

		public override void Clear()
		{
			// Zero everything first, then set the non-zero defaults; in the other order base.Clear
			// would put saturation back to 0.
			base.Clear();
			saturation = 1f;
			red = IdentityCurve();
			green = IdentityCurve();
			blue = IdentityCurve();
		}

		private static AnimFloatCurve IdentityCurve()
		{
			AnimFloatCurve curve = new AnimFloatCurve();
			// Two keys, (0,0) and (1,1), each with in and out tangent 1, which matches the slope
			// of the line between them, so the tweened curve maps every input in 0 to 1 to itself.
			// Only the second key sets index, to 1.
			curve.keyframes = new AnimKeyFrame<float>[]
			{
				new AnimKeyFrame<float> { time = 0f, value = 0f, outTangent = 1f, inTangent = 1f, tween = true },
				new AnimKeyFrame<float> { time = 1f, value = 1f, outTangent = 1f, inTangent = 1f, tween = true, index = 1 },
			};
			return curve;
		}
	}

	[Serializable]
	public class DepthOfFieldEffect : CameraEffectParam
	{
		public float aperture;
		public float focalDistance;
		public float focalSize;
		public float maxBlurSize;
	}

	[Serializable]
	public class FloatValueEffect : CameraEffectParam
	{
		public float value;
	}

	[Serializable]
	public class RadialBlurEffect : CameraEffectParam
	{
		public float amount;
		public Vector2 center;
	}

	[Serializable]
	public class ScreenInOutEffect : CameraEffectParam
	{
		public Color color;
	}
}
