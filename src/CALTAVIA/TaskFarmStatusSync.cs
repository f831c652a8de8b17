/*
 * Requests the current farm status with an empty FarmStatusSync request and finishes with the
 * reply's area list and assistant map, both passed on by reference.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 同步农场状态
    /// </summary>
    public class TaskFarmStatusSync : NetworkCommitTask
    {
        protected override void RemoteTaskBegin()
        {
            FarmStatusSync sent = new FarmStatusSync();
            this.Send(sent);
        }

        private void OnFarmStatusSync_Re(FarmStatusSync_Re p)
        {
            Result result = new Result()
            {
                farmAreaInfos = p.newFarmAreaInfoList,
                assistantMap = p.assistantMap,
            };
            this.SetFinishAccept(result);
        }

        public class Result
        {
            public List<GFarmingHistoryStatus> farmAreaInfos;
            /// <summary>
            /// Keyed by int, with a list of ints for each key, exactly as received in the reply's
            /// assistantMap.
            /// </summary>
            public Dictionary<int, List<int>> assistantMap;
        }
    }
}
