using UnityEngine;

namespace CALTAVIA
{
	/// <summary>
	/// Angle conversion factors and geometry helpers the UI code uses.
	/// </summary>
	public static class ExtensionMath
	{
		public const float deg2rad = Mathf.PI / 180f;
		public const float rad2deg = 180f / Mathf.PI;

		/// <summary>
		/// True when inner lies wholly inside rect, edges included.
		/// </summary>
		public static bool RectContains(this Rect rect, Rect inner)
		{
			return inner.xMin >= rect.xMin && inner.xMax <= rect.xMax && inner.yMin >= rect.yMin && inner.yMax <= rect.yMax;
		}
	}
}
