/*
 * Sweeps a dungeon a given number of times on the server without playing it and returns the costs
 * and awards. The constructor stores the dungeon id, count, play type and optional extra data.
 * RemoteTaskBegin logs the request and sends a DungeonWipe with the current fight power and
 * spirit. OnDungeonWipe_Re copies the cost list and the per-run award lists into a Result,
 * together with endlessChallengeSectionStar, which callers set directly on the task.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskDungeonWipe : NetworkCommitTask
    {
        public class Result
        {
            public int dungeonId;
            public int count;
            public List<GCostOrBonusResult> costList;
            /// <summary>
            /// Holds one inner list per sweep run, taken as the server returned it.
            /// </summary>
            public List<List<GCostOrBonusResult>> dungeonOverAwardLists;

            // 服务器返回的额外数据，用于将该data告诉客户端其它系统，可以忽略
            public MarshalData response;

            // 客户端发送的额外数据
            public MarshalData request;

            // 连续爬塔用到的，如果连续爬塔需要用到最外层的那个结果（里面的几个无所谓，寻常功能没用到)
            public int endlessChallengeSectionStar;
        }

        public TaskDungeonWipe()
        {
        }

        /// <summary>
        /// The count defaults to 1, so a plain call sweeps once.
        /// </summary>
        public TaskDungeonWipe(int dungeonid, DungeonPlayType playType, int count = 1, MarshalData extradata = null)
        {
            this.id = dungeonid;
            this.times = count;
            this.request = extradata;
            this.playType = playType;
        }

        protected override void RemoteTaskBegin()
        {
            LogMan.DebugLog("Start Wipe Dungeon:{0} * {1}", id, times);
            DungeonWipe p = new DungeonWipe
                            {
                                dungeonId = id,
                                count = times,
                                playType = (int)playType,
                                fightPower = Bean<FightPowerMan>.Instance.FightPower,
                                spirit = Bean<RoleMan>.Instance.GetSpirit(),
                                extraData = this.request
                            };
            Send(p, true, false);
        }

        private void OnDungeonWipe_Re(DungeonWipe_Re p)
        {
            // dungeonId and count echo what this task sent, not values from the reply.
            Result result = new Result
                            {
                                dungeonId = this.id,
                                count = times,
                                costList = p.costs,
                                dungeonOverAwardLists = p.bonuses,
                                response = p.extraData,
                                request = request,
                                endlessChallengeSectionStar = endlessChallengeSectionStar
                            };
            SetFinishAccept(result);
        }

        private readonly int id;
        private readonly int times;
        public MarshalData request;

        /// <summary>
        /// Not set by any constructor. Callers assign it on the task before the reply arrives, and
        /// it is copied into Result as it stands at that moment, otherwise 0.
        /// </summary>
        public int endlessChallengeSectionStar;

        private DungeonPlayType playType;
    }
}
