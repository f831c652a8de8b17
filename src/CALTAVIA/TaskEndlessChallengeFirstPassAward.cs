/*
 * Claims the first-pass award for one endless challenge floor and returns the floor id with the
 * award from the reply.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEndlessChallengeFirstPassAward : NetworkCommitTask
    {
        public class Result
        {
            public int id;
            public GCostOrBonusResult award;
        }

        public readonly int floorId;

        public TaskEndlessChallengeFirstPassAward(int floorId)
        {
            this.floorId = floorId;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new EndlessChallengeFloorAwardGet {floorId = floorId};
            Send(p, true, false);
        }

        private void OnEndlessChallengeFloorAwardGet_Re(EndlessChallengeFloorAwardGet_Re p)
        {
            // id echoes the floorId that was sent; only award comes from the reply.
            Result result = new Result
                            {
                                id = floorId,
                                award = p.award
                            };
            base.SetFinishAccept(result);
        }
    }
}
