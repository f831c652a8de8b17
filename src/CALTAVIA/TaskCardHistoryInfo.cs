/*
 * Requests card history with an empty CardHistoryInfo message and finishes with the list of
 * history entries from the reply.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using Pair = System.Collections.Generic.KeyValuePair<object, object>;
using LANRAREL.IO;
using Global = CALTAVIA.Global;
namespace CALTAVIA
{
	public class TaskCardHistoryInfo : NetworkCommitTask
	{
		protected override void RemoteTaskBegin()
		{
			CardHistoryInfo cardHistoryInfo = new CardHistoryInfo();
			Send(cardHistoryInfo);
		}

		private void OnCardHistoryInfo_Re(CardHistoryInfo_Re p)
		{
			Result result = new Result
			{
				HistoryInfos = p.historyInfo
			};
			SetFinishAccept(result);
		}

		public class Result
		{
			public List<GCardHistoryInfo> HistoryInfos { set; get; }
		}
	}
}
