/*
 * Harvests the listed farm areas in one FarmAwards request and finishes with the reply's awards,
 * keyed by int, and the worm helper bonus.
 */
using System.Collections.Generic;

using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 收获田地
    /// </summary>
    public class TaskGetFarmAwards: NetworkCommitTask
    {
        public List<int> areaIds;

        protected override void RemoteTaskBegin()
        {
            FarmAwards sent = new FarmAwards();
            // The caller's list object is placed into the request as it is, so areaIds must be set
            // before the task begins.
            sent.farmAreaIds = areaIds;
            this.Send(sent);
        }

        private void OnFarmAwards_Re(FarmAwards_Re p)
        {
            Result result = new Result()
            {
                helpBonus = p.awardByWormHelper,
                farmAwards = p.awardInfo,
            };
            this.SetFinishAccept(result);
        }

        public class Result
        {
            public Dictionary<int, GFarmAward> farmAwards;
            public GCostOrBonusResult helpBonus;
        }
    }
}
