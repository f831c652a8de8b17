/*
 * Adapts a Unity Light to the animation light interface, so timeline code reads and writes its
 * color, intensity, shadow mode, culling mask and enabled state. Every accessor checks the light
 * for null: a missing or destroyed light reads as defaults (white, zero, false, null), and writes
 * to it are dropped.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
	public class FFAnimLight : Anim.IAnimLight
	{
		private Light light;

		public int ID
		{
			// Returns the Unity LightType as an int rather than a per-instance identifier, so two
			// lights of the same type report the same ID.
			get { return light != null ? (int)light.type : 0; }
		}

		public Color Color
		{
			get { return light != null ? light.color : Color.white; }
			set { if (light != null) light.color = value; }
		}

		public float Intensity
		{
			get { return light != null ? light.intensity : 0; }
			set { if (light != null) light.intensity = value; }
		}

		public int ShadowType
		{
			get { return light != null ? (int)light.shadows : 0; }
			set { if (light != null) light.shadows = (LightShadows)value; }
		}

		public int CullingMask
		{
			get { return light != null ? light.cullingMask : 0; }
			set { if (light != null) light.cullingMask = value; }
		}

		public bool Visible
		{
			get { return light != null && light.enabled; }
			set { if (light != null) { light.enabled = value; } }
		}

		public GameObject UnityGameObject
		{
			get { return light != null ? light.gameObject : null; }
		}

		public FFAnimLight(Light light)
		{
			this.light = light;
			// This dereferences the light, so the constructor needs a non-null Light. A zero
			// bounce intensity removes the light's indirect contribution.
			light.bounceIntensity = 0;
		}

		public void Init( Anim.StoryBoard storyBoard, Anim.Config.AnimUnit unit )
		{
		}

		public void Tick(float deltaTime)
		{
		}

		public void Destroy()
		{
			if (light != null)
			{
				// Destroys the whole GameObject that holds the light, not only the Light
				// component.
				GameObject.Destroy(light.gameObject);
			}
		}

		public void Finish()
		{
		}

		public void TriggerCustomEvent(Anim.Config.TimelineEventParam param)
		{
		}

		public void ApplyCustomKeyValue(Anim.Config.CustomCurveKey key)
		{
		}
	}
}
