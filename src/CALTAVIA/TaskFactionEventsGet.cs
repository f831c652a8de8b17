/*
 * Fetches faction event logs, optionally from a given version onward. The parameterless
 * constructor builds the request, the version overload fills p.version, and the reply yields a
 * DataFaction from p.events flagged with PatchOption.Logs.
 */
using System;
using LANRAREL;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionEventsGet : VersionSyncTask
	{
		public class Result
		{
			public DataFaction Faction { get; set; }

			public DataFaction.PatchOption PatchOption { get; set; }
		}


		FactionEventsGet p;


		public TaskFactionEventsGet()
		{
			p = new FactionEventsGet();
		}

		public TaskFactionEventsGet(string version) : this()
		{
			// Convert.ToInt64 throws FormatException for a non-numeric string and returns 0 for
			// null.
			p.version = Convert.ToInt64(version);
		}

		protected override void RemoteTaskBegin()
		{
			Send(p, false, false);
		}

		private void OnFactionEventsGet_Re(FactionEventsGet_Re p)
		{
			ReceiveProtocol = p;
			Version = p.version.ToString();
			SetFinishAccept(new Result
			{
				Faction = NetDataUtil.ToDataFaction(p.events),
				PatchOption = DataFaction.PatchOption.Logs,
			});
		}
	}
}
