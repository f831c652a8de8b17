/*
 * Runs peak arena battles. Callers fill results through SetResult or SetWin, and the over request
 * packs those values into a bitmask. Enter and wipe requests clear the results and pick the
 * opponent (opponentId or wipeOpponentId) and a server id that defaults to the current server.
 * Entering or sweeping adds to TopArenaMan's used battle count. The over result grants rewards,
 * updates dungeon status on a win, notifies tasks, runs OnBeforeOver and then the common over
 * flow.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class PeakArenaDungeonProxy : DungeonProxy
    {
        /// <summary>
        /// Each 0 entry becomes a set bit in OverRequest's resultDetail; any other value becomes a
        /// clear bit.
        /// </summary>
        public List<int> results = new List<int>();

        public PeakArenaDungeonProxy() : base(DungeonPlayType.PeakArena) { }

        /// <summary>
        /// Copies the values instead of keeping the caller's list, so later changes to that list do
        /// not reach the over request.
        /// </summary>
        public virtual void SetResult(List<int> re)
        {
            results.Clear();
            for (int i = 0; i < re.Count; ++i)
            {
                results.Add(re[i]);
            }
        }

        /// <summary>
        /// The three entries 0, 0, 2 pack to resultDetail 3 (binary 011).
        /// </summary>
        public void SetWin()
        {
            results.Clear();
            results.Add(0);
            results.Add(0);
            results.Add(2);
        }

        protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
        {
            Bean<TopArenaMan>.Instance.IncreaseUsedBattleCount(1);
        }

        protected override MarshalData EnterRequest
        {
            get
            {
                results.Clear();
                int serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
                if (param != null && param.Length > 0 && param[0] is int)
                {
                    serverId = (int)param[0];
                }
                return new GPeakArenaEnterRequest { opponent = opponentId, serverId = serverId };
            }
        }

        protected override MarshalData OverRequest
        {
            get
            {
                GPeakArenaOverRequest request = new GPeakArenaOverRequest();
                request.resultDetail = 0;
                // Bits are built from the last entry to the first, shifting after every entry
                // except index 0, so entry i ends in bit i; for example, results 0, 1, 0 give 1 +
                // 4 = 5. The value is a byte, so anything past the eighth entry is shifted out.
                for (int i = results.Count - 1; i >= 0; --i)
                {
                    request.resultDetail += (byte)(results[i] == 0 ? 1 : 0);
                    if (i > 0)
                    {
                        request.resultDetail = (byte)(request.resultDetail << 1);
                    }
                }

                return request;
            }
        }

        protected override MarshalData WipeRequest
        {
            get
            {
                results.Clear();
                int serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
                if (param != null && param.Length > 0 && param[0] is int)
                {
                    serverId = (int)param[0];
                }
                return new GPeakArenaEnterRequest { opponent = wipeOpponentId, serverId = serverId };
            }
        }

        protected override void OnBeforeWipeCleanout(TaskDungeonWipe.Result r)
        {
            // Adds the wipe's count, so a sweep of 3 battles uses 3.
            if (r != null) Bean<TopArenaMan>.Instance.IncreaseUsedBattleCount(r.count);
       }

        protected override void OnRecvOver(NetworkTask t)
		{
			TaskDungeonOver task = t as TaskDungeonOver;
            if (task != null && task.IsAccpeted)
            {
                TaskDungeonOver.Result r = task.GetResult() as TaskDungeonOver.Result;
                Bean<DungeonMan>.Instance.DoDungeonRewardGet(r.dungeonOverAwardList, r.Win);
                if(r.Win)
                {
                    Bean<DungeonMan>.Instance.RefreshStatus(r.dungeonId, 1, r.star_status);
                }
                //通知任务数据
                Bean<TaskMan>.Instance.OnDungeonOver(r.dungeonId, 1, r.Win);
                // OnBeforeOver is called here directly, after rewards and task notification and
                // before the common over flow.
                OnBeforeOver(r);
                Bean<DungeonMan>.Instance.DoCommonDungeonOver(r.Finished, r.Win);
            }
            else
            {
                string error = task.GetError().servermsg;
                LogMan.DebugLog("战斗结束的协议被拒绝接受了！！！{0}", error);
                Bean<DungeonMan>.Instance.OnDungeonOverTaskReject(task);
            }
		}
    }
}
