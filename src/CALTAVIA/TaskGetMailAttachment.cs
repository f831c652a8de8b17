/*
 * Claims attachments for several mails in one request and finishes with the server's per-mail map
 * and the combined award result. The id list is held by reference, so any change made to it before
 * the task begins is what gets sent.
 */
using System.Collections.Generic;
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskGetMailAttachment : NetworkCommitTask
	{
		List<long> mailIds;
		public class Result
		{
			public Dictionary<long, long> isAttachmentGetMap;
			public GCostOrBonusResult changes;
		}

		public TaskGetMailAttachment(List<long> mailIds)
		{
			this.mailIds = mailIds;
		}

		protected override void RemoteTaskBegin()
		{
			MailAttachmentGet get = new MailAttachmentGet();
			get.mailIds = mailIds;
			Send(get, true, false);
		}

		private void OnMailAttachmentGet_Re(MailAttachmentGet_Re p)
		{
			Result result = new Result()
			{
				isAttachmentGetMap = p.isAttachmentGetMap,
				changes = p.mailAwardResult
			};

			SetFinishAccept(result);
		}
	}
}
