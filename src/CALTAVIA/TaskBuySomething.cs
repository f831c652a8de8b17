/*
 * Sends a BuySomething request carrying a purchase type and a dungeon id, then completes with a
 * Result built from the reply. The type is 1 from the single-id constructor, 2 from
 * TaskBuyHeroTrailChallangeCount, or the caller's value from the two-argument constructor. The
 * two-argument constructor leaves dungeonId at 0.
 */
using UnityEngine;
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using LANRAREL.Common;
using CALTAVIA;


namespace CALTAVIA{
    public class TaskBuySomething : NetworkCommitTask
    {
        public int dungeonId { get; private set; }
        int buyType;
        //购买试炼挑战次数
        const int BuyHeroTrailChallangeCountType = 2;

        public TaskBuySomething(int type, int count)
        {
            buyType = type;
        }
        public TaskBuySomething(int id)
        {
            buyType = 1;
            dungeonId = id;
        }

        /// <summary>
        /// The factory reuses the id constructor and then overwrites its type 1 with 2. The request
        /// therefore carries both the dungeon id and the trial-challenge purchase type.
        /// </summary>
        public static TaskBuySomething TaskBuyHeroTrailChallangeCount(int dungeonId)
        {
            var info = new TaskBuySomething(dungeonId);
            info.buyType = BuyHeroTrailChallangeCountType;
            return info;
        }

        protected override void RemoteTaskBegin()
        {
            BuySomething param = new BuySomething();
            param.what = buyType;
            param.dungeonid = dungeonId;
            Send(param, true, false);
        }
    
        private void OnBuySomething_Re(BuySomething_Re  p)
        {
            var result = new Result();

            result.bounty_mission_count = p.bounty_mission_count;
            result.last_refresh_bounty_mission_time = p.last_refresh_bounty_mission_time;

            // The server's dungeon history is converted into the client's DataDungeonStatus, while
            // cost keeps the raw GCostOrBonusResult from the reply.
            result.dungeonStatus = NetDataUtil.ToDataDungeonStatus(p.dungeonhistory);
            result.cost = p.cost;

            SetFinishAccept(result);
        }

        /// <summary>
        /// Callers read the outcome of the purchase here: bounty mission figures, the converted
        /// dungeon status and what the purchase cost.
        /// </summary>
        public class Result
        {
            public int bounty_mission_count = 0;
            public long last_refresh_bounty_mission_time = 0;
            public int bounty_mission_purchase_count = 0;
            public long compensate_refresh_bounty_mission_time = 0;

            public DataDungeonStatus dungeonStatus;
            public LANRAREL.Realm.GCostOrBonusResult cost;



        }
    }
}
