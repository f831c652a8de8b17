/*
 * Claims the reward of one recommended hero troop by sending its id in a
 * HeroRecommendGroupObtainReward request. The Result takes the id echoed in the reply, not the one
 * stored here, together with the reward.
 */
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskHeroTroopRecommendGetReward : NetworkCommitTask
    {
        private readonly int _troopRecommendId;

        public TaskHeroTroopRecommendGetReward(int troopRecommendId)
        {
            _troopRecommendId = troopRecommendId;
        }

        protected override void RemoteTaskBegin()
        {
            var req = new HeroRecommendGroupObtainReward();
            req.recommendId = _troopRecommendId;
            Send(req);
        }

        void OnHeroRecommendGroupObtainReward_Re(HeroRecommendGroupObtainReward_Re re)
        {
            Result result = new Result();
            result.troopRecommendId = re.recommendId;
            result.bonus_result = re.reward;
            SetFinishAccept(result);
        }

        public class Result
        {
            public int troopRecommendId;
            public GCostOrBonusResult bonus_result;
        }
    }
}
