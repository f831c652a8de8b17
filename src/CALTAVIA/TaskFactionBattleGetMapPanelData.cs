/*
 * Requests the faction battle map panel for one area and map index, then turns the reply's dataMap
 * into four typed panel sections. Each section is picked from the same map by a
 * FactionWarNetDataType key and built by its own wrapper constructor.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    // 获取门派战地图界面数据
    public class TaskFactionBattleGetMapPanelData: NetworkCommitTask
    {
        /// <summary>
        /// Sent as the request's regionIndex, so the area id and the region index are the same
        /// value.
        /// </summary>
        private byte areaId;
        private int mapIndex;

        public TaskFactionBattleGetMapPanelData(byte areaId, int mapIndex)
        {
            this.areaId = areaId;
            this.mapIndex = mapIndex;
        }

        protected override void RemoteTaskBegin()
        {
            FactionBattleGetMapPanelData sent = new FactionBattleGetMapPanelData();
            sent.regionIndex = areaId;
            sent.mapIndex = mapIndex;
            // Unlike the other requests in these tasks, this one is sent with a second argument of
            // true.
            this.Send(sent, true);
        }

        private void OnFactionBattleGetMapPanelData_Re(FactionBattleGetMapPanelData_Re p)
        {
            Result result = new Result();
            // Rankings, self info and log are converted the same way in the region panel task;
            // only the map section is unique to this task.
            result.rankingList = NetDataUtil.ToFactionWarPanelData<DataFactionWarRankingList>(
                FactionWarNetDataType.RankingList, p.dataMap, x => new DataFactionWarRankingList(x));
            result.selfInfo = NetDataUtil.ToFactionWarPanelData<DataFactionWarSelfInfo>(
                FactionWarNetDataType.SelfInfo, p.dataMap, x => new DataFactionWarSelfInfo(x));
            result.map = NetDataUtil.ToFactionWarPanelData<DataFactionWarMap>(
                FactionWarNetDataType.MapInfo, p.dataMap, x => new DataFactionWarMap(x));
            result.log = NetDataUtil.ToFactionWarPanelData<DataFactionWarLog>(
                FactionWarNetDataType.LogInfo, p.dataMap, x => new DataFactionWarLog(x));

            this.SetFinishAccept(result);
        }

        public class Result
        {
            public DataFactionWarRankingList rankingList;
            public DataFactionWarSelfInfo selfInfo;
            public DataFactionWarMap map;
            public DataFactionWarLog log;
        }
    }
}
