/*
 * Requests a chapter-scoped ranking and finishes with the player's own entry and the full list,
 * both converted by NetDataUtil from the reply.
 */
namespace CALTAVIA
{
    public class TaskFactionRoutineDungeonChapterRanking : NetworkCommitTask
    {
        private int chapterId;
        private long factionId;

        public TaskFactionRoutineDungeonChapterRanking(int chapterId, long factionId)
        {
            this.chapterId = chapterId;
            this.factionId = factionId;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.TopTableList();
            // Rank type 20 is fixed, and the chapter id travels in extra_id.
            p.ranktype = 20;
            p.extra_id = chapterId;
            Send(p, true);
        }

        void OnTopTableList_Re(LANRAREL.Realm.TopTableList_Re p)
        {
            // The using block calls Dispose on the converted list right after SetFinishAccept
            // returns, while Result.Rankings still refers to it.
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
