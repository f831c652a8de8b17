/*
 * Cancels an application to a faction by sending FactionMemberCancelApply with FactionId. On reply
 * the task finishes with a null result, default(object).
 */
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
	public class TaskFactionMemberCancelApply : NetworkCommitTask
	{
		public long FactionId { get; private set; }

		public TaskFactionMemberCancelApply(long factionId)
		{
			FactionId = factionId;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionMemberCancelApply
			{
				factionid = FactionId,
			};

			Send(p, true, false);
		}

		private void OnFactionMemberCancelApply_Re(FactionMemberCancelApply_Re p)
		{
			SetFinishAccept(default(object));
		}
	}
}
