/*
 * Claims the activity-point award with the given id. The id is sent as is, and the reply's item
 * bonus comes back in the Result next to that same id.
 */
using LANRAREL.Common;
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskActivityPointAward : NetworkCommitTask
    {
        public class Result
        {
            public int id;
            public GCostOrBonusResult item_bonus;
        }

        int apId;
        /// <summary>
        /// This constructor leaves apId at 0, so the request then sends id 0.
        /// </summary>
        public TaskActivityPointAward()
        {
        }

        public TaskActivityPointAward(int id)
        {
            apId = id;
        }

        protected override void RemoteTaskBegin()
        {
            ActivityPointAward p = new ActivityPointAward();
            p.id = apId;

            Send(p, true, false);
        }

        void OnActivityPointAward_Re(ActivityPointAward_Re p)
        {
            Result res = new Result();

            res.id = apId;
            res.item_bonus = p.item_bonus;

            SetFinishAccept(res);
        }
    }
}
