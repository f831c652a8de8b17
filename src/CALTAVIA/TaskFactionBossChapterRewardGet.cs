/*
 * Claims the reward for one faction boss chapter and finishes with the chapter id and reward list
 * taken from the reply.
 */
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class TaskFactionBossChapterRewardGet : NetworkCommitTask
    {
        /// <summary>
        /// Read only when building the request.
        /// </summary>
        private int chapterID;

        public TaskFactionBossChapterRewardGet(int chapterID)
        {
            this.chapterID = chapterID;
        }

        protected override void RemoteTaskBegin()
        {
            var p = new LANRAREL.Realm.FactionBossChapterRewardGet();
            p.chapter = chapterID;
            Send(p, true);
        }

        void OnFactionBossChapterRewardGet_Re(LANRAREL.Realm.FactionBossChapterRewardGet_Re p)
        {
            // chapterID here is the reply's chapter, not the field the request was built from.
            SetFinishAccept(new Result()
            {
                chapterID = p.chapter,
                awardList = p.reward,
            });
        }

        public class Result
        {
            public int chapterID;
            public List<GCostOrBonusResult> awardList;
        }
    }
}
