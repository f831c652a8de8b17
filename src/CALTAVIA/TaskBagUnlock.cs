/*
 * Asks the server to unlock a bag by id and finishes with the unlock count and the money and cash
 * reported in the reply.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskBagUnlock : NetworkCommitTask
	{
		private readonly int bagId;
		public TaskBagUnlock(int bagId)
		{
			this.bagId = bagId;
		}

		protected override void RemoteTaskBegin()
		{
			BagUnlock bagUnlock = new BagUnlock
			{
				bagid = bagId,
			};
			Send(bagUnlock);
		}

		/// <summary>
		/// The reply carries no bag id, so the result is built from unlockCount, money and cash
		/// only.
		/// </summary>
		private void OnBagUnlock_Re(BagUnlock_Re p)
		{
			Result result = new Result
			{
				unlockCount = p.unlockCount,
				costMoney = p.money,
				costCash=p.cash
			};
			SetFinishAccept(result);
		}

		public class Result
		{
			public int unlockCount;
			public int costCash;
			public long costMoney;
			public int bagId;
		}
	}
}
