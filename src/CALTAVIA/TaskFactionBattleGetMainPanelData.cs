/*
 * Loads the faction war main panel: an empty FactionBattleGetMainPanelData request is sent, and
 * from the reply's dataMap the handler extracts the SelfInfo entry and the RankingList entry, each
 * wrapped by its own constructor, into the Result.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionBattleGetMainPanelData : NetworkCommitTask
	{
		public class Result
		{
			public DataFactionWarSelfInfo selfInfo;
			public DataFactionWarRankingList rankList;
		}

		protected override void RemoteTaskBegin()
		{
			var p = new FactionBattleGetMainPanelData { };
			Send(p, true, false);
		}

		private void OnFactionBattleGetMainPanelData_Re(FactionBattleGetMainPanelData_Re p)
		{
			SetFinishAccept(new Result
			{
				selfInfo = NetDataUtil.ToFactionWarPanelData<DataFactionWarSelfInfo>(
					FactionWarNetDataType.SelfInfo, p.dataMap, x => new DataFactionWarSelfInfo(x)),

				rankList = NetDataUtil.ToFactionWarPanelData<DataFactionWarRankingList>(
					FactionWarNetDataType.RankingList, p.dataMap, x => new DataFactionWarRankingList(x)),
			});
		}
	}
}
