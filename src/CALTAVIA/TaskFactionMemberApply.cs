/*
 * Applies to join a faction: FactionId is sent in FactionMemberApply. The result pairs that same
 * id with a DataFaction built from the reply's info.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionMemberApply : NetworkCommitTask
	{
		public class Result
		{
			public long FactionId { get; set; }
			public DataFaction Faction { get; set; }
		}


		public long FactionId { get; private set; }

		public TaskFactionMemberApply(long factionId)
		{
			FactionId = factionId;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionMemberApply
			{
				factionid = FactionId,
			};

			Send(p, true, false);

		}

		private void OnFactionMemberApply_Re(FactionMemberApply_Re p)
		{
			SetFinishAccept(new Result
			{
				FactionId = FactionId,
				Faction = NetDataUtil.ToDataFaction(p.info),
			});
		}
	}
}
