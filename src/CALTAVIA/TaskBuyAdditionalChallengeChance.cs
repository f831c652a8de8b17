/*
 * Sends a BuySomething request whose what field is fixed, and finishes with the cost or bonus
 * result from the reply.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskBuyAdditionalChallengeChance : NetworkCommitTask
    {
        /// <summary>
        /// This is the only value the task ever sends in what, and the task takes no constructor
        /// arguments.
        /// </summary>
        private const int BuyType = 3;

        public TaskBuyAdditionalChallengeChance() { }

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.BuySomething();
            p.what = BuyType;
            Send(p, true);
        }

        void OnBuySomething_Re(LANRAREL.Realm.BuySomething_Re p)
        {
            SetFinishAccept(new Result()
            {
                Cost = p.cost,
            });
        }

        public class Result
        {
            public GCostOrBonusResult Cost { get; set; }
        }
    }
}
