/*
 * Performs a system card exchange for one card schedule. It finishes with the bonus and exchange
 * count from the reply and the schedule id that was requested.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using Pair = System.Collections.Generic.KeyValuePair<object, object>;
using LANRAREL.IO;
using Global = CALTAVIA.Global;

namespace CALTAVIA
{
	public class TaskCardSystemExchange : NetworkCommitTask
	{
		private int scheduleId;

		public TaskCardSystemExchange(int scheduleId)
		{
			this.scheduleId = scheduleId;
		}

		protected override void RemoteTaskBegin()
		{
			CardSystemExchange cardSystemExchange = new CardSystemExchange
			{
				cardScheduleId = scheduleId
			};
			Send(cardSystemExchange);
		}

		/// <summary>
		/// The reply's bonus becomes CostOrBonus, and scheduleId is copied from the task because
		/// the reply is not read for it.
		/// </summary>
		private void OnCardSystemExchange_Re(CardSystemExchange_Re p)
		{
			Result result = new Result
			{
				CostOrBonus = p.bonus,
				scheduleId = scheduleId,
				exchangeCount = p.exchangeCount
			};
			SetFinishAccept(result);
		}
		public class Result
		{
			public GCostOrBonusResult CostOrBonus { set; get; }

			public int scheduleId { set; get; }

			public int exchangeCount;
		}
	}
}
