/*
 * Fetches faction apply records: an empty FactionApplyRecordList request is sent, and the reply's
 * factionApplyRecords are converted into a List of DataFactionApplyRecord as the result.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.IO;
using LANRAREL.Realm;


namespace CALTAVIA
{
	public class TaskFactionApplyRecordsGet : NetworkCommitTask
	{
		public class Result
		{
			public List<DataFactionApplyRecord> Records { get; set; }
		}

		protected override void RemoteTaskBegin()
		{
			Send(new FactionApplyRecordList(), false, false);
		}

		private void OnFactionApplyRecordList_Re(FactionApplyRecordList_Re p)
		{
			SetFinishAccept(new Result
			{
				Records = NetDataUtil.ToDataFactionApplyRecordFirmList(p.factionApplyRecords),
			});
		}
	}
}
