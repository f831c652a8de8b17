/*
 * A singleton facade that forwards every call to the IFightExternalAPI passed to Setup. It gives
 * fight code one fixed entry point for stage changes, debugging, loading priority, device and
 * screen queries, and ranking data. Setup must run first, because every method dereferences the
 * stored system without a null check.
 */
using Unique;
using CALTAVIA.Fight;
using Client;

namespace CALTAVIA.Fight
{
	public class FightExteranlAPI : Singleton<FightExteranlAPI>
	{

		private IFightExternalAPI system;

        public void Setup( IFightExternalAPI system )
        {
			// A later Setup replaces the target for all subsequent calls.
			this.system = system;
		}

		public void ChangeGameStage( Metadata.WormholeExit exit )
		{
			system.ChangeGameStage( exit );
		}

		public bool IsBattle()
		{
			return system.IsBattle();
		}

		public void DebugBreak()
		{
			system.DebugBreak();
		}

		public void SetLoadingPriority( int priority )
		{
			system.SetLoadingPriority( priority );
		}

		public void ResetLoadingPriority()
		{
			system.ResetLoadingPriority();
		}

		public bool IsLowDevice()
		{
			return system.IsLowDevice();
		}
		public void KillAllEnemys()
		{
			system.KillAllEnemys();
		}

		public Client.PlayerInfo GetRankingPlayerInfo(RankingType type )
		{
			return system.GetRankingPlayerInfo( type );
		}
		public DeviceQuality GetOSQuity()
		{
			return system.GetOSQuity();
		}

		/// <summary>
		/// Forwards to the system's IsLimitMemoryDevice.
		/// </summary>
		public bool IsLimitMemoryAndroidDevice()
		{
			return system.IsLimitMemoryDevice();
		}

		public float CalcScreenScaleFactor()
		{
			return system.CalcScreenScaleFactor();
		}
		public bool IsLowMemoryDevice()
		{
			return system.IsLowMemoryDevice();
		}

		public int GetScreenOriginalHeight()
		{
			return system.GetScreenOriginalHeight();
		}

		public int GetScreenOriginalWidth()
		{
			return system.GetScreenOriginalWidth();
		}
	}
}
