/*
 * Claims the award for one month card by id and finishes with the award result from the reply as
 * bonus.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.Common;
using LANRAREL.IO;
using CALTAVIA;

namespace CALTAVIA
{
	public class TaskMonthCardAwardGet : NetworkCommitTask
	{
		private int monthCardId;
		/// <summary>
		/// id is the month card id sent in the request's monthCardId.
		/// </summary>
		public TaskMonthCardAwardGet(int id)
		{
			monthCardId = id;
		}
		protected override void RemoteTaskBegin()
		{
			MonthCardAwardGet req = new MonthCardAwardGet
			{
				monthCardId = monthCardId
			};
			Send(req);
		}

		private void OnMonthCardAwardGet_Re(MonthCardAwardGet_Re p)
		{
			Result result = new Result
			{
				bonus = p.award
			};
			SetFinishAccept(result);
		}
		
		public class Result
		{
			public GCostOrBonusResult bonus;
		}
	}
}
