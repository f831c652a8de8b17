using System;

namespace Anim.Config
{
	/// <summary>
	/// The config's own 2-component value; converts to and from the engine's vector.
	/// </summary>
	[Serializable]
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator UnityEngine.Vector2(Vector2 v)
		{
			return new UnityEngine.Vector2(v.x, v.y);
		}

		public static implicit operator Vector2(UnityEngine.Vector2 v)
		{
			return new Vector2(v.x, v.y);
		}
	}
}
