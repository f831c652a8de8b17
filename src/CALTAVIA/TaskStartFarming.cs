/*
 * Starts farming one area with one hero for a given duration and finishes with the farming status
 * and the cost that the reply reports.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskStartFarming: NetworkCommitTask
    {
        private int farmAreaId;
        private long heroId;
        private int duration;

        public class Result
        {
            public GFarmingHistoryStatus farmingHistory;
            public GCostOrBonusResult farmCost;
        }

        /// <summary>
        /// areaId is stored as farmAreaId, and all three values are sent unchanged as farmAreaId,
        /// farmHeroId and farmDuration.
        /// </summary>
        public TaskStartFarming(int areaId, long heroId, int duration)
        {
            this.farmAreaId = areaId;
            this.heroId = heroId;
            this.duration = duration;
        }

        protected override void RemoteTaskBegin()
        {
            FarmStart sent = new FarmStart();
            sent.farmAreaId = farmAreaId;
            sent.farmDuration = duration;
            sent.farmHeroId = heroId;
            this.Send(sent);
        }
        

        private void OnFarmStart_Re(FarmStart_Re p)
        {
            // Both Result fields are the reply's own objects, not copies.
            Result result = new Result()
            {
                farmingHistory = p.farmingHistoryStatus,
                farmCost = p.farmCost,
            };
            this.SetFinishAccept(result);
        }
    }
}
