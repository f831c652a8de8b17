/*
 * Leaves a faction by sending FactionMemberQuit with the faction id. The reply finishes the task
 * with a null result, default(object).
 */
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
	public class TaskFactionMemberQuit : NetworkCommitTask
	{
		private long factionId;


		public TaskFactionMemberQuit(long factionId)
		{
			this.factionId = factionId;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionMemberQuit
			{
				factionid = factionId
			};

			Send(p, true, false);
		}

		private void OnFactionMemberQuit_Re(FactionMemberQuit_Re p)
		{
			SetFinishAccept(default(object));
		}
	}
}
