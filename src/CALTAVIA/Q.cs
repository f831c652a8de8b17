using UnityEngine;

namespace CALTAVIA
{
	/// <summary>
	/// Short global reads the managers use often.
	/// </summary>
	public static class Q
	{
		/// <summary>
		/// How fast game time runs against real time: the engine's current time scale (0 while
		/// paused), which UnityTimeScaleSystem sets from its pause, game and debug factors.
		/// </summary>
		public static float TimeScaleRatio { get { return Time.timeScale; } }
	}
}
