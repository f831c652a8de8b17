/*
 * Claims the achievement-point award with the given id. RemoteTaskBegin sends that id, and the
 * reply's item bonus is paired with the same id in the Result passed to SetFinishAccept.
 */
using LANRAREL.Common;
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskAchievementPointAward : NetworkCommitTask
    {
        public class Result
        {
            public int id;
            public GCostOrBonusResult item_bonus;
        }

        int apId;
        /// <summary>
        /// This constructor leaves apId at 0, so the request then carries id 0.
        /// </summary>
        public TaskAchievementPointAward()
        {
        }

        public TaskAchievementPointAward(int id)
        {
            apId = id;
        }

        protected override void RemoteTaskBegin()
        {
            AchievementPointAward p = new AchievementPointAward();
            p.id = apId;

            Send(p, true, false);
        }

        void OnAchievementPointAward_Re(AchievementPointAward_Re p)
        {
            Result res = new Result();

            res.id = apId;
            res.item_bonus = p.item_bonus;

            SetFinishAccept(res);
        }
    }
}
