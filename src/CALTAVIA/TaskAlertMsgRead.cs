/*
 * Sends a batch of alert ids to mark as read, and finishes with the reply's successIdList rather
 * than the ids that were requested.
 */
using System.Collections.Generic;
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskAlertMsgRead : NetworkCommitTask
	{
		/// <summary>
		/// No constructor sets this, so the caller assigns it before the task starts; it goes into
		/// the request unchanged.
		/// </summary>
		public List<long> readIds;
		public class Result
		{
			public List<long> ids;
		}

		protected override void RemoteTaskBegin()
		{
			base.RemoteTaskBegin();
			AlertRead req = new AlertRead()
			{
				readIdList = readIds
			};
			Send(req, true, false);
		}

		private void OnAlertRead_Re(AlertRead_Re p)
		{
			Result result = new Result()
			{
				ids = p.successIdList
			};
			SetFinishAccept(result);
		}
	}
}
