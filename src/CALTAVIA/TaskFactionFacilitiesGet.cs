/*
 * Fetches faction facilities and records the reply's version. The result holds the facility
 * collection, today's donation progress and donor count, and the main hall upgrade finish times
 * copied into an array.
 */
using System.Linq;
using LANRAREL;
using LANRAREL.IO;
using LANRAREL.Realm;


namespace CALTAVIA
{
	public class TaskFactionFacilitiesGet : VersionSyncTask
	{
		public class Result
		{
			public FactionFacilityCollection Facilities { get; set; }

			public int DonationProgressToday { get; set; }

			public int DonorCountToday { get; set; }

			public long[] MainHallUpgradeFinishTimes { get; set; }
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionFacilitiesGet();
			Send(p, false, false);
		}

		private void OnFactionFacilitiesGet_Re(FactionFacilitiesGet_Re p)
		{
			ReceiveProtocol = p;
			// The version is read from p.info.version rather than from a top-level reply field,
			// and is stored as a string.
			Version = p.info.version.ToString();

			SetFinishAccept(new Result
			{
				Facilities = NetDataUtil.ToFactionFacilityCollection(p.info),
				DonationProgressToday = p.info.total_donate_value,
				DonorCountToday = p.info.total_donator_count,
				MainHallUpgradeFinishTimes = p.info.upgrade_finished_time.ToArray(),
			});
		}
	}
}
