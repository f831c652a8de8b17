/*
 * Upgrades one faction facility to a target level by sending the faction id, facility id and level
 * in FactionFacilityUpgrade. The result carries the facility collection rebuilt from the reply's
 * info and the faction funds the reply reports.
 */
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
	public class TaskFactionFacilityUpgrade : NetworkCommitTask
	{
		public class Result
		{
			public FactionFacilityCollection Facilities { get; set; }

			public long Funds { get; set; }
		}

		long factionId;
		int facilityId;
		int toLevel;

		public TaskFactionFacilityUpgrade(long factionId, int facilityId, int toLevel)
		{
			this.factionId = factionId;
			this.facilityId = facilityId;
			this.toLevel = toLevel;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionFacilityUpgrade
			{
				factionid = factionId,
				facility = facilityId,
				level = toLevel,
			};

			Send(p, true, false);
		}

		private void OnFactionFacilityUpgrade_Re(FactionFacilityUpgrade_Re p)
		{
			SetFinishAccept(new Result
			{
				Facilities = NetDataUtil.ToFactionFacilityCollection(p.info),
				Funds = p.fund,
			});
		}
	}
}
