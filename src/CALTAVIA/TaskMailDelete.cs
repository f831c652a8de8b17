/*
 * Deletes the mails in deletedIds, which the caller assigns before the task starts, and finishes
 * with the reply's isDelete list as the deleted ids.
 */
using System.Collections.Generic;
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskMailDelete : NetworkCommitTask
	{
		public List<long> deletedIds;
		public class Result
		{
			public List<long> deletedIds;
		}

		protected override void RemoteTaskBegin()
		{
			MailDelete delete =new MailDelete();
			delete.mailIds = deletedIds;
			Send(delete, true, false);
		}

		private void OnMailDelete_Re(MailDelete_Re p)
		{
			Result result = new Result()
			{
				deletedIds = p.isDelete
			};

			SetFinishAccept(result);
		}
	}
}
