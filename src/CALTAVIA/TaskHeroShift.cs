/*
 * Requests a HeroMirrorShift from the hero with uuid originHeroUuid to hero id destHeroId. Both
 * public fields must be set before the task begins, and the reply's cost-or-bonus result becomes
 * the Result.
 */
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskHeroShift : NetworkCommitTask
    {
        public long originHeroUuid;
        public int destHeroId;

        protected override void RemoteTaskBegin()
        {
            var req = new HeroMirrorShift();
            req.from_hero_uuid = originHeroUuid;
            req.to_hero_id = destHeroId;
            Send(req, true);
        }

        void OnHeroMirrorShift_Re(HeroMirrorShift_Re p)
        {
            var result = new Result()
            {
                result = p.costOrBonusResult,
            };
            SetFinishAccept(result);
        }

        public class Result
        {
            public GCostOrBonusResult result;
        }
    }
}
