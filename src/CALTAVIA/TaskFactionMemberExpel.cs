/*
 * Expels a player from a faction with FactionMemberExpel. The result holds the expelled player's
 * id, as given to the constructor, and the member list converted from the reply.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionMemberExpel : NetworkCommitTask
	{
		public class Result
		{
			public long PlayerId { get; set; }

			public TempList<DataFactionMember> Members { get; set; }
		}


		private long factionId;
		private long playerId;


		public TaskFactionMemberExpel(long factionId, long playerId)
		{
			this.factionId = factionId;
			this.playerId = playerId;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionMemberExpel
			{
				factionid = factionId,
				roleid = playerId,
			};

			Send(p, true, false);
		}

		private void OnFactionMemberExpel_Re(FactionMemberExpel_Re p)
		{
			SetFinishAccept(new Result
			{
				PlayerId = playerId,
				Members = NetDataUtil.ToDataFactionMemberList(p.members),
			});
		}
	}
}
