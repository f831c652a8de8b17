/*
 * Claims one star award: RemoteTaskBegin sends the request carrying the id given at construction,
 * and the reply handler finishes the task with a Result that pairs that same id with the server's
 * award.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// Claims the star award of the tower; the Result id is the requested award id.
    /// </summary>
    public class TaskEndlessChallengeStarAward : NetworkCommitTask
    {
        public class Result
        {
            public int id;
            public GCostOrBonusResult award;
        }

        public readonly int id;

        public TaskEndlessChallengeStarAward(int id)
        {
            this.id = id;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new EndlessChallengeStarAwardGet {id = this.id};
            Send(p, true, false);
        }

        private void OnEndlessChallengeStarAwardGet_Re(EndlessChallengeStarAwardGet_Re p)
        {
            // The id comes from this task rather than from the reply, so callers learn which award
            // was asked for.
            Result result = new Result
                            {
                                id = this.id,
                                award = p.award
                            };
            base.SetFinishAccept(result);
        }
    }
}
