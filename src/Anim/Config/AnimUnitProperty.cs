/*
 * Starting transform of an animated unit as Euler angles, position and scale, with subclasses
 * adding a camera's clip planes and field of view, or a light's colour, culling mask, intensity
 * and shadow type.
 */
using System;

namespace Anim.Config
{
	/// <summary>
	/// Where a unit stands when the animation starts.
	/// </summary>
	[Serializable]
	public class AnimUnitProperty
	{
		public Vector3 euler_angles;
		public Vector3 position;
		public Vector3 scale;
	}

	[Serializable]
	public class AnimTransformProperty : AnimUnitProperty
	{
	}

	[Serializable]
	public class AnimCameraProperty : AnimUnitProperty
	{
		public float farClipPlane;
		public float fieldOfView;
		public float nearClipPlane;
	}

	[Serializable]
	public class AnimLightProperty : AnimUnitProperty
	{
		public Color color;
		public int cullingMask;
		public float intensity;
		public int shadowType;
	}
}
