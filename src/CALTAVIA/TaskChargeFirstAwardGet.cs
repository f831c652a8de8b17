/*
 * Claims the first-charge award with an empty request and finishes with the reply's award as
 * bonus.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.Common;
using LANRAREL.IO;

namespace CALTAVIA
{
	public class TaskChargeFirstAwardGet : NetworkCommitTask
	{
		protected override void RemoteTaskBegin()
		{
			ChargeFirstAwardGet req = new ChargeFirstAwardGet();
			Send(req);
		}

		private void OnChargeFirstAwardGet_Re(ChargeFirstAwardGet_Re p)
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
