/*
 * Fetches the full endless challenge state from the server with an empty request. It copies every
 * field of the reply, including star, reset and battle counters, buffs, opened award lists and win
 * records, into one Result.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskEndlessChallengeSync : NetworkCommitTask
    {
        /// <summary>
        /// Unlike the reset Result, the list and map fields here have no default instances. Until
        /// assigned they are null, and they take exactly what the reply carries.
        /// </summary>
        public class Result
        {
            public List<int> buffInUseList;
            public Dictionary<int, List<int>> buffMap;
            public List<int> openedStarAwardList;
            public List<int> openedFloorAwardList;
            public List<long> dungeonWinRecords;

            public int floorId = 0;
            public int battleCount = 0;
            public int resetCount = 0;
            public int star = 0;
            public int starRemain = 0;
            public int highestStar = 0;
            public int challengingFloor = 0;
        }

        protected override void RemoteTaskBegin()
        {
            Send(new EndlessChallengeSync(), true, false);
        }

        private void OnEndlessChallengeSync_Re(EndlessChallengeSync_Re p)
        {
            Result result = new Result
                            {
                                floorId = p.floorId,
                                battleCount = p.battleCount,
                                resetCount = p.resetCount,
                                star = p.star,
                                starRemain = p.starRemain,
                                highestStar = p.highestStar,
                                challengingFloor = p.challengingFloor,
                                buffInUseList = p.buffInUseList,
                                buffMap = p.buffMap,
                                openedStarAwardList = p.openedStarAwardList,
                                openedFloorAwardList = p.openedFloorAwardList,
                                dungeonWinRecords = p.dungeonWinRecords
                            };
            base.SetFinishAccept(result);
        }
    }
}
