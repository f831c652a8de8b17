/*
 * Requests an access-control award by reward id and finishes with the server's bonus paired with
 * the caller's ordinal. The ordinal is never sent; it is kept locally so the caller can tell which
 * reward the result belongs to.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskAcquireModuleUnlockReward : NetworkCommitTask
	{
		public class Result
		{
			public int Ordinal
			{
				get; set;
			}
			public GCostOrBonusResult Bonus
			{
				get; set;
			}
		}

		private int ordinal;
		private int rewardId;

		public TaskAcquireModuleUnlockReward(int ordinal,int rewardId)
		{
			this.ordinal = ordinal;
			this.rewardId = rewardId;
		}

		protected override void RemoteTaskBegin()
		{
			var reward = new AccessControlAward()
			{
				id = rewardId
			};
			Send(reward, true, false);
		}

		private void OnAccessControlAward_Re(AccessControlAward_Re p)
		{
			var result = new Result()
			{
				Ordinal = ordinal,
				Bonus=p.bonus
			};
			SetFinishAccept(result);
		}
	}
}
