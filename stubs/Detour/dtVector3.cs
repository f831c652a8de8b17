// Stand-in for the Detour navigation-mesh library's vector (detour.dtVector3): a point or
// direction on the mesh, with the arithmetic the game does on path points.
using System;

namespace detour
{
	public struct dtVector3
	{
		public float x;
		public float y;
		public float z;

		public dtVector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static dtVector3 operator -(dtVector3 a, dtVector3 b)
		{
			return new dtVector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static float Magnitude(dtVector3 v)
		{
			return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
		}
	}
}
