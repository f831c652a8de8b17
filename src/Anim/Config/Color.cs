using System;

namespace Anim.Config
{
	/// <summary>
	/// The config's own RGBA colour; converts to and from the engine's colour.
	/// </summary>
	[Serializable]
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator UnityEngine.Color(Color c)
		{
			return new UnityEngine.Color(c.r, c.g, c.b, c.a);
		}

		public static implicit operator Color(UnityEngine.Color c)
		{
			return new Color(c.r, c.g, c.b, c.a);
		}
	}
}
