/*
 * Requests the faction battle region panel for one area index and turns the reply's dataMap into
 * four typed sections, each chosen by a FactionWarNetDataType key. It shares self info, ranking
 * list and log with the map panel task and has a region brief where that task has the map.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    // 获取门派战区域界面数据
    public class TaskFactionBattleGetRegionPanelData : NetworkCommitTask
    {
        /// <summary>
        /// Copied into the request's regionIndex when the task begins.
        /// </summary>
        private byte areaIndex;

        public TaskFactionBattleGetRegionPanelData(byte areaIndex)
        {
            this.areaIndex = areaIndex;
        }

        protected override void RemoteTaskBegin()
        {
            FactionBattleGetRegionPanelData sent = new FactionBattleGetRegionPanelData();
            sent.regionIndex = areaIndex;

            this.Send(sent);
        }

        private void OnFactionBattleGetRegionPanelData_Re(FactionBattleGetRegionPanelData_Re p)
        {
            Result result = new Result();
            result.selfInfo = NetDataUtil.ToFactionWarPanelData<DataFactionWarSelfInfo>(
                FactionWarNetDataType.SelfInfo, p.dataMap, x => new DataFactionWarSelfInfo(x));
            result.rankingList = NetDataUtil.ToFactionWarPanelData<DataFactionWarRankingList>(
                FactionWarNetDataType.RankingList, p.dataMap, x => new DataFactionWarRankingList(x));
            // RegionBrief is the only key this task reads that the map panel task does not read;
            // it fills areaBrief.
            result.areaBrief = NetDataUtil.ToFactionWarPanelData<DataFactionWarAreaBrief>(
                FactionWarNetDataType.RegionBrief, p.dataMap, x => new DataFactionWarAreaBrief(x));
            result.log = NetDataUtil.ToFactionWarPanelData<DataFactionWarLog>(
                FactionWarNetDataType.LogInfo, p.dataMap, x => new DataFactionWarLog(x));

            this.SetFinishAccept(result);
        }

        public class Result
        {
            public DataFactionWarSelfInfo selfInfo;
            public DataFactionWarRankingList rankingList;
            public DataFactionWarAreaBrief areaBrief;
            public DataFactionWarLog log;
        }
    }
}
