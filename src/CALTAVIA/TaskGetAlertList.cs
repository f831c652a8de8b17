/*
 * Fetches the full alert list under version sync. The reply's version and protocol are stored on
 * the base task, the version is recorded locally under the key "alert", and then the task finishes
 * with the alerts.
 */
using System.Collections.Generic;
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskGetAlertList : VersionSyncTask
	{
		public class Result
		{
			public List<GAlert> alerts;
		}

		protected override void RemoteTaskBegin()
		{
			Send(new AlertListGet(), true, false);
		}

		private void OnAlertListGet_Re(AlertListGet_Re p)
		{
			Version = p.version;
			ReceiveProtocol = p;
			Result result = new Result()
			{
				alerts = p.alerts
			};
			Bean<VersionSyncMan>.Instance.SetLocalVersion("alert", Version);
			SetFinishAccept(result);
		}
	}
}
