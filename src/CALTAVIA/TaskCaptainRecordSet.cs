/*
 * Sends a list of captain record ints to the server and finishes with the record list the reply
 * returns.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskCaptainRecordSet : NetworkCommitTask
	{
		private List<int> _records = new List<int>();

		public TaskCaptainRecordSet(List<int> records)
		{
			// Keeps the caller's list itself, not a copy, so changes the caller makes before the
			// task begins change what is sent.
			_records = records;
		}

		protected override void RemoteTaskBegin()
		{
			CaptainRecordSet captainRecordSet = new CaptainRecordSet
			{
				records = _records
			};
			Send(captainRecordSet);
		}

		private void OnCaptainRecordSet_Re(CaptainRecordSet_Re p)
		{
			Result result = new Result
			{
				records = p.records
			};

			SetFinishAccept(result);
		}

		public class Result
		{
			public List<int> records = new List<int>();
		}
	}
}
