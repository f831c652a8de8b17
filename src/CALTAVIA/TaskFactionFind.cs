/*
 * Searches for factions by name and numeric code. The code is sent in the request's alias field,
 * and the reply's infos list is converted into a TempList of DataFaction.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionFind : NetworkCommitTask
	{
		public class Result
		{
			public TempList<DataFaction> Factions { get; set; }
		}

		string name;
		int code;

		public TaskFactionFind(string name, int code)
		{
			this.name = name;
			this.code = code;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionFind
			{
				name = name,
				alias = code,
			};

			Send(p, true, false);
		}

		private void OnFactionFind_Re(FactionFind_Re p)
		{
			SetFinishAccept(new Result
			{
				Factions = NetDataUtil.ToDataFactionList(p.infos),
			});
		}
	}
}
