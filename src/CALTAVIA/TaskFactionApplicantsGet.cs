/*
 * Requests the faction's applicant list and returns it along with a DataFaction built from the
 * same reply info. RemoteTaskBegin sends an empty FactionApplicantsGet. OnFactionApplicantsGet_Re
 * stores the reply and its version, then finishes the task.
 */
using System;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionApplicantsGet : VersionSyncTask
	{
		public class Result
		{
			public DataFaction Faction { get; set; }

			public DataFaction.PatchOption PatchOption { get; set; }

			public TempList<DataFactionApplicant> Applicants { get; set; }
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionApplicantsGet();
			Send(p, false, false);
		}

		private void OnFactionApplicantsGet_Re(FactionApplicantsGet_Re p)
		{
			ReceiveProtocol = p;
			Version = p.info.version.ToString();

			// The three flags are OR-ed into one PatchOption value, and the same value is used for
			// every reply.
			DataFaction.PatchOption patchOption =
				DataFaction.PatchOption.Conditions
				| DataFaction.PatchOption.NotificationSent
				| DataFaction.PatchOption.AdCooldown;

			SetFinishAccept(new Result
			{
				Applicants = NetDataUtil.ToDataFactionApplicantList(p.info.applicants),
				Faction = NetDataUtil.ToDataFaction(p.info),
				PatchOption = patchOption,
			});
		}
	}
}
