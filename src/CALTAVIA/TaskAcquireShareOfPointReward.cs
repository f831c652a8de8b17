/*
 * Claims one reward from a routine-dungeon chapter stage. The constructor stores the chapter, the
 * stage and a 1-based reward ordinal, and RemoteTaskBegin sends them. The reply handler then
 * finishes the task with the reply's rewards plus the stored request values.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TaskAcquireShareOfPointReward : NetworkCommitTask
    {
        private int chapterId;
        private int stageIndex;
        private int rewardOrdinal;

        public TaskAcquireShareOfPointReward(int chapterId, int stageIndex, int rewardOrdinal)
        {
            this.chapterId = chapterId;
            this.stageIndex = stageIndex;
            this.rewardOrdinal = rewardOrdinal;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionRoutineDungeonQualityRewardGet();
            p.chapterid = chapterId;
            p.level = stageIndex;
            // The wire index is zero-based while the ordinal is one-based, so ordinal 1 sends
            // index 0 and ordinal 3 sends index 2.
            p.index = rewardOrdinal - 1;
            Send(p, true);
        }

        void OnFactionRoutineDungeonQualityRewardGet_Re(LANRAREL.Realm.FactionRoutineDungeonQualityRewardGet_Re p)
        {
            // When the reply has no chest, Variation is 0 and chest.reward is never read.
            var var = p.chest == null ? 0 : p.chest.reward;
            SetFinishAccept(new Result()
            {
                Bonus = p.rewards,
                ChapterId = chapterId,
                StageIndex = stageIndex,
                RewardOrdinal = rewardOrdinal,
                Variation = var,
            });
        }

        public class Result
        {
            public List<LANRAREL.Realm.GCostOrBonusResult> Bonus { get; set; }
            public int ChapterId { get; set; }
            public int StageIndex { get; set; }
            public int RewardOrdinal { get; set; }
            public int Variation { get; set; }
        }
    }
}
