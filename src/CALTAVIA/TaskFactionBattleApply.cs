/*
 * Sends an empty FactionBattleApply request and, when its reply arrives, finishes with an empty
 * Result that carries no reply data.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionBattleApply : NetworkCommitTask
	{
		public class Result
		{
		}

		protected override void RemoteTaskBegin()
		{
			Send(new FactionBattleApply(), true, false);
		}

		private void OnFactionBattleApply_Re(FactionBattleApply_Re p)
		{
			SetFinishAccept(new Result { });
		}
	}
}
