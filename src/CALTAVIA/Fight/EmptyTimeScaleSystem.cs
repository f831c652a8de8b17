/*
 * A no-op ITimeScaleSystem: every serial it hands out has version 0, and setting or clearing the
 * game time scale has no effect.
 */
using Client;
using Unique;

namespace CALTAVIA.Fight
{
	public class EmptyTimeScaleSystem : Singleton<EmptyTimeScaleSystem>, ITimeScaleSystem
	{
		public TimeScaleManager.Serial NewGameScaleSerial()
		{
			return new TimeScaleManager.Serial( 0 );
		}

		public void SetGameTimeScale( TimeScaleManager.Serial scaleSerial, float scale )
		{
		}

		public void ClearGameTimeScale()
		{
		}
	}
}
