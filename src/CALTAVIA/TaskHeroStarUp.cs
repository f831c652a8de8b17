/*
 * Raises the star level of the hero with the given uuid by sending a HeroStarUp request. It
 * returns that uuid with the reply's cost result in a Result.
 */
using LANRAREL;
using LANRAREL.Realm;


namespace CALTAVIA
{
    public class TaskHeroStarUp : NetworkCommitTask
    {
        private readonly long uuid;

        public TaskHeroStarUp(long uuid)
        {
            this.uuid = uuid;
        }

        protected override void RemoteTaskBegin()
        {
            var req = new HeroStarUp();
            req.hero_uuid = uuid;
            Send(req);
        }

        void OnHeroStarUp_Re(HeroStarUp_Re p)
        {
            Result result = new Result()
            {
                uuid = uuid,
                costResult = p.result
            };
            SetFinishAccept(result);
        }

        public class Result
        {
            public long uuid;
            public GCostOrBonusResult costResult;
        }
    }
}
