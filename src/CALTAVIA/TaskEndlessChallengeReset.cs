/*
 * Sends a parameterless reset request for the endless challenge and returns the server's
 * post-reset state. That state covers floor, reset count, stars, challenging floor and buffs.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEndlessChallengeReset : NetworkCommitTask
    {
        public class Result
        {
            public int floorId = 0;
            public int resetCount = 0;
            public int star = 0;
            public int starRemain = 0;
            public int challengingFloor = 0;
            public List<int> buffInUseList = new List<int>();
            public Dictionary<int, List<int>> buffMap = new Dictionary<int, List<int>>();
        }

        protected override void RemoteTaskBegin()
        {
            var p = new EndlessChallengeReset();
            Send(p, true, false);
        }

        private void OnEndlessChallengeReset_Re(EndlessChallengeReset_Re p)
        {
            // Every field comes from the reply, so the zero and empty defaults in Result only
            // remain if the handler is never reached.
            var result = new Result
                         {
                             floorId = p.floorId,
                             resetCount = p.resetCount,
                             star = p.star,
                             starRemain = p.starRemain,
                             challengingFloor = p.challengingFloor,
                             buffInUseList = p.buffInUseList,
                             buffMap = p.buffMap,
                         };
            base.SetFinishAccept(result);
        }
    }
}
