/*
 * A singleton facade over the ITimeScaleSystem given to Setup. Callers obtain a Serial, use it to
 * set a game time scale, and can clear all scales.
 */
using Unique;

namespace CALTAVIA.Fight
{
	public class TimeScaleManager : Singleton<TimeScaleManager>
	{
		private ITimeScaleSystem system;

		public void Setup( ITimeScaleSystem system )
		{
			this.system = system;
		}

		public Serial NewGameScaleSerial()
		{
			return system.NewGameScaleSerial();
		}

		public void SetGameTimeScale( Serial scaleSerial, float scale )
		{
			system.SetGameTimeScale( scaleSerial , scale );
		}

		public void ClearGameTimeScale()
		{
			system.ClearGameTimeScale();
		}

		/// <summary>
		/// Immutable token wrapping a version number; the system hands it out, and callers pass it
		/// back with each scale change.
		/// </summary>
		public struct Serial
		{
			public readonly int version;
			public Serial( int version )
			{
				this.version = version;
			}
		}
	}
}
