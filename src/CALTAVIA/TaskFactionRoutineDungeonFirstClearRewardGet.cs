/*
 * Claims a routine dungeon chapter's first-clear reward and finishes with the requested chapter id
 * and the reply's reward list.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TaskFactionRoutineDungeonFirstClearRewardGet : NetworkCommitTask
    {
        private int chapterId;

        public TaskFactionRoutineDungeonFirstClearRewardGet(int chapterId)
        {
            this.chapterId = chapterId;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionRoutineDungeonFirstClearRewardGet();
            p.chapterid = chapterId;
            Send(p, true);
        }

        void OnFactionRoutineDungeonFirstClearRewardGet_Re(LANRAREL.Realm.FactionRoutineDungeonFirstClearRewardGet_Re p)
        {
            // ChpaterId is copied from the task's own field, not from the reply, so it always
            // equals the constructor argument.
            SetFinishAccept(new Result()
            {
                ChpaterId = chapterId,
                Rewards = p.rewards,
            });
        }

        public class Result
        {
            public int ChpaterId { get; set; }
            public List<LANRAREL.Realm.GCostOrBonusResult> Rewards { get; set; }
        }
    }
}
