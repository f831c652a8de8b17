/*
 * Loads the panel data for one fort. The constructor stores the area, map and resource-point
 * indexes, and RemoteTaskBegin sends them in FactionBattleGetFortPanelData. The reply handler then
 * pulls two typed entries out of the reply's dataMap.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskFactionBattleGetFortPanelData : NetworkCommitTask
	{
		public class Result
		{
			public DataFactionWarResrcPtDetail resrcPtDetail;
			public DataFactionWarRankingList rankingList;
		}

		byte areaId;
		int mapIndex;
		byte resrcPtIndex;

		public TaskFactionBattleGetFortPanelData(byte areaId, int mapIndex, byte resrcPtIndex)
		{ 
			this.areaId = areaId;
			this.mapIndex = mapIndex;
			this.resrcPtIndex = resrcPtIndex;
		}

		protected override void RemoteTaskBegin()
		{
			// areaId is sent as regionIndex and resrcPtIndex as fortIndex; mapIndex keeps its
			// name.
			var p = new FactionBattleGetFortPanelData
			{
				regionIndex = areaId,
				mapIndex = mapIndex,
				fortIndex = resrcPtIndex,
			};

			Send(p, true, false);
		}

		private void OnFactionBattleGetFortPanelData_Re(FactionBattleGetFortPanelData_Re p)
		{
			// Both fields come from the same dataMap. Each is selected by its
			// FactionWarNetDataType key and built by the constructor delegate passed alongside it.
			SetFinishAccept(new Result
			{
				resrcPtDetail = NetDataUtil.ToFactionWarPanelData<DataFactionWarResrcPtDetail>(
					FactionWarNetDataType.ResrcPtDetail, p.dataMap, x => new DataFactionWarResrcPtDetail(x)),

				rankingList = NetDataUtil.ToFactionWarPanelData<DataFactionWarRankingList>(
					FactionWarNetDataType.RankingList, p.dataMap, x => new DataFactionWarRankingList(x)),
			});
		}
	}
}
