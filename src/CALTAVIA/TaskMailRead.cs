/*
 * Marks a list of mails as read in one request and finishes with the server's per-mail map from
 * isReadMap. The list given to the constructor is sent as it is.
 */
using LANRAREL;
using LANRAREL.Realm;
using System.Collections.Generic;
using UnityEngine;


namespace CALTAVIA
{
	public class TaskMailRead : NetworkCommitTask
	{
		List<long> mailIds;
		public class Result
		{
			public Dictionary<long, long> mailReadMap;
		}

		public TaskMailRead(List<long> readMailIds)
		{
			mailIds = readMailIds;
		}

		protected override void RemoteTaskBegin()
		{
			MailRead read = new MailRead();
			read.mailIds = mailIds;
			Send(read, true, false);
		}

		private void OnMailRead_Re(MailRead_Re p)
		{
			Result result = new Result()
			{
				mailReadMap = p.isReadMap
			};

			SetFinishAccept(result);
		}
	}
}
