/*
 * Claims one reward slot of a faction boss dungeon: the dungeon id and slot position are sent, and
 * the reply's dungeon id, position and reward list fill the Result.
 */
using LANRAREL.Common;
using LANRAREL.Realm;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TaskFactionBossDungeonRewardGet : NetworkCommitTask
    {
        private int fortuneDungeonID;
        private int awardPosition;

        public TaskFactionBossDungeonRewardGet(int fortuneDungeonID, int awardPosition)
        {
            this.fortuneDungeonID = fortuneDungeonID;
            this.awardPosition = awardPosition;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new FactionBossDungeonRewardGet();
            p.dungeonid = fortuneDungeonID;//获取的副本奖励
            p.index = awardPosition;//获取的奖励位置
            Send(p, true);
        }

        void OnFactionBossDungeonRewardGet_Re(FactionBossDungeonRewardGet_Re p)
        {
            // Both ids in the Result come back from the reply, not from the task's fields, so the
            // caller can match them against what it requested.
            SetFinishAccept(new Result()
            {
                fortuneDungeonID = p.dungeonid,
                awardPosition = p.index,
                award = p.reward,
            });
        }

        public class Result
        {
            public int fortuneDungeonID;
            public int awardPosition;
            public List<GCostOrBonusResult> award;
        }
    }
}
