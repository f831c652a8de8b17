/*
 * Fetches the mail list under version sync. It converts the raw list into a DataMailsRun, records
 * the version locally under "mail", and then finishes, following the same steps as the alert list
 * task.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskGetMailList : VersionSyncTask
	{
		public class Result
		{
			public DataMailsRun mailRun;
		}

		protected override void RemoteTaskBegin()
		{
			Send(new MailListGet(), true, false);
		}

		private void OnMailListGet_Re(MailListGet_Re p)
		{
			Version = p.version;
			ReceiveProtocol = p;
			Result result = new Result()
			{
				mailRun = NetDataUtil.ToDataMailsRun(p.mailList),
			};
			Bean<VersionSyncMan>.Instance.SetLocalVersion("mail", Version);
			SetFinishAccept(result);
		}
	}
}
