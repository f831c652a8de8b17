/*
 * Requests a faction's point ranking and finishes with the caller's own entry and the converted
 * ranking list.
 */
namespace CALTAVIA
{
    public class TaskFactionRoutineDungeonPointRanking : NetworkCommitTask
    {
        private long factionId;

        public TaskFactionRoutineDungeonPointRanking(long factionId)
        {
            this.factionId = factionId;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.TopTableList();
            // Uses rank type 18 with secondary type 1, filtered by the faction id in id.
            p.ranktype = 18;
            p.ranktype2 = 1;
            p.id = factionId;
            Send(p, true);
        }

        void OnTopTableList_Re(LANRAREL.Realm.TopTableList_Re p)
        {
            // As in the chapter ranking task, the converted list is disposed as soon as
            // SetFinishAccept returns.
            using (var list = NetDataUtil.ToDataRankList(p.rank_list))
            {
                SetFinishAccept(new Result()
                {
                    MyRanking = NetDataUtil.ToDataRank(p.my),
                    Rankings = list,
                });
            }
        }

        public class Result
        {
            public DataRank MyRanking { get; set; }
            public TempList<DataRank> Rankings { get; set; }
        }
    }
}
