/*
 * Answers a faction invitation identified by its alias: FactionMemberAcceptInvite carries the
 * alias and the accept flag. The result echoes that flag along with a DataFaction built from the
 * reply's info.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionReplyInvitation : NetworkCommitTask
	{
		public class Result
		{
			public bool Agreed { get; set; }
			public DataFaction Faction { get; set; }
		}

		int factionAlias;
		bool agreed;


		public TaskFactionReplyInvitation(int factionAlias, bool agreed)
		{
			this.factionAlias = factionAlias;
			this.agreed = agreed;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionMemberAcceptInvite
			{
				alias = factionAlias,
				accept = agreed,
			};

			Send(p, true, false);
		}

		private void OnFactionMemberAcceptInvite_Re(FactionMemberAcceptInvite_Re p)
		{
			SetFinishAccept(new Result
			{
				Agreed = agreed,
				Faction = NetDataUtil.ToDataFaction(p.info),
			});
		}
	}
}
