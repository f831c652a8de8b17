/*
 * Asks for the current role's own entry in one ranking and returns it converted to a DataRank by
 * NetDataUtil.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskTopTableSelfGet : NetworkCommitTask
    {
        public RankingType rankType;
        private long uuid;
        private int activityId;

        public TaskTopTableSelfGet(RankingType type, int activityId = 0)
        {
            rankType = type;
            // The role id is read once here, so the task keeps the id of the role that was current
            // at construction, even if it changes before sending.
            uuid = Bean<RoleMan>.Instance.RoleId;
            this.activityId = activityId;
        }

        protected override void RemoteTaskBegin()
        {
            TopTableSelfGet selfGet = new TopTableSelfGet();
            selfGet.ranktype = Bean<TopRankingListMan>.Instance.ConvertGlobalRankTypeAtServer(rankType);
            // A nonzero activity id replaces the role id in the roleid field of the request.
            selfGet.roleid = this.activityId == 0 ? this.uuid : this.activityId;
            Send(selfGet);
        }

        private void OnTopTableSelfGet_Re(TopTableSelfGet_Re p)
        {
            Result result = new Result();
            result.myRank = NetDataUtil.ToDataRank(p.my);
            SetFinishAccept(result);
        }

        public class Result
        {
            public DataRank myRank;

        }
    }
}
