/*
 * Changes a member's remarks: playerId and the text are sent in FactionMemberRemarksChange. On
 * reply, the result echoes the values that were sent; nothing is read from the reply, which is
 * only awaited.
 */
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
	public class TaskFactionMemberEditRemarks : NetworkCommitTask
	{
		public class Result
		{
			public long PlayerId { get; set; }

			public string Remarks { get; set; }
		}


		long playerId;
		string remarks;


		public TaskFactionMemberEditRemarks(long playerId, string remarks)
		{
			this.playerId = playerId;
			this.remarks = remarks;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionMemberRemarksChange
			{
				roleid = playerId,
				remarks = remarks,
			};

			Send(p, true, false);
		}

		private void OnFactionMemberRemarksChange_Re(FactionMemberRemarksChange_Re p)
		{
			SetFinishAccept(new Result
			{
				PlayerId = playerId,
				Remarks = remarks,
			});
		}
	}
}
