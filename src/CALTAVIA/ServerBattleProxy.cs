/*
 * Runs a server battle challenge with the peak arena flow, requesting the opponent by rank instead
 * of by id. It passes -1 to IncreaseChallengeCount on entry.
 */
using System;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
namespace CALTAVIA
{
	public class ServerBattleProxy : PeakArenaDungeonProxy
	{
		public ServerBattleProxy()
		{
			playType = DungeonPlayType.ServerBattle;
		}
	
		protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
		{
			Bean<ServerBattleMan>.Instance.IncreaseChallengeCount(-1);
		}
	
		protected override MarshalData EnterRequest
		{
			get
			{
				int rank = 1;
				if (param != null && param.Length > 0)
				{
					// Convert.ToInt32 accepts any convertible value, such as a boxed double 3.0,
					// whereas the wipe request below needs a boxed int. Rank defaults to 1 when
					// param is empty.
					rank = Convert.ToInt32(param[0]);
				}
				return new GServerBattleOpponentRequest { rank = rank };
			}
		}
	
		protected override MarshalData WipeRequest
		{
			get
			{
				int rank = 1;
				if (param != null && param.Length > 0)
				{
					rank = (int)param[0];
				}
				return new GServerBattleOpponentRequest { rank = rank };
			}
		}
	}
}
