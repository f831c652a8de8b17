/*
 * Donates to a faction at a chosen level: the level enum is sent as an int amount together with
 * the faction id. The reply supplies today's donation totals, the cost, the award and the
 * faction's funds.
 */
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
	public class TaskFactionDonate : NetworkCommitTask
	{
		public class Result
		{
			public FactionDonationLevel DonationLevel { get; set; }

			public int DonationProgressToday { get; set; }

			public int DonorCountToday { get; set; }

			public LANRAREL.Realm.GCostOrBonusResult Cost { get; set; }

			public LANRAREL.Realm.GCostOrBonusResult Bonus { get; set; }

			public long Funds { get; set; }
		}

		long factionId;

		/// <summary>
		/// This property is public and settable, and both RemoteTaskBegin and the reply handler
		/// read it. A change made after sending alters only the level reported in the result, not
		/// the amount that was sent.
		/// </summary>
		public FactionDonationLevel DonationLevel { get; set; }

		public TaskFactionDonate(long factionId, FactionDonationLevel donationLevel)
		{
			this.factionId = factionId;
			DonationLevel = donationLevel;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionMemberDonate
			{
				factionid = factionId,
				amount = (int)DonationLevel,
			};

			Send(p, true, false);
		}

		private void OnFactionMemberDonate_Re(FactionMemberDonate_Re p)
		{
			SetFinishAccept(new Result
			{
				DonationLevel = DonationLevel,
				DonationProgressToday = p.total_donate_value,
				DonorCountToday = p.total_donator_count,
				Cost = p.cost,
				Bonus = p.award,
				Funds = p.fund,
			});
		}
	}
}
