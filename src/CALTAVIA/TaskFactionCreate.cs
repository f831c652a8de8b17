/*
 * Creates a faction with a name and a badge, both sent in FactionCreate. The result holds a new
 * DataFaction built from the reply's info and the cost from p.cost, passed through as received.
 */
using LANRAREL;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionCreate : NetworkCommitTask
	{
		public class Result
		{
			public DataFaction Faction { get; set; }
			public GCostOrBonusResult Cost { get; set; }
		}

		private string name;
		private int badge;


		public TaskFactionCreate(string name, int badge)
		{
			this.name = name;
			this.badge = badge;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionCreate
			{
				name = name,
				badge = badge,
			};

			Send(p, true, false);
		}

		private void OnFactionCreate_Re(FactionCreate_Re p)
		{
			SetFinishAccept(new Result
			{
				Faction = NetDataUtil.ToDataFaction(p.info),
				Cost = p.cost,
			});
		}
	}
}
