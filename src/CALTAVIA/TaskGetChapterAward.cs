/*
 * Claims the award at a given index for a dungeon chapter. It returns the chapter, the updated
 * record of obtained awards and the bonus result, all taken from the reply.
 */
using LANRAREL;
using LANRAREL.Realm;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class TaskGetChapterAward : NetworkCommitTask
    {
        public class Result   
        {
            public GCostOrBonusResult bonus_result;
            public int chapter = 0;
            public List<int> obtained_record = new List<int>();
        }

        readonly int _dungeonChapterId;
        /// <summary>
        /// Sent to the server as obtained_award_level.
        /// </summary>
        readonly int _awardIndex;

        public TaskGetChapterAward (int dungeonChapterId, int awardIndex)
        {
            this._dungeonChapterId = dungeonChapterId;
            this._awardIndex = awardIndex;
        }

        protected override void RemoteTaskBegin()
        {
            DungeonChapterGetAward p = new DungeonChapterGetAward
                                       {
                                           chapter = _dungeonChapterId,
                                           obtained_award_level = _awardIndex
                                       };
            base.Send(p, true, false);                                 
        }

        void OnDungeonChapterGetAward_Re(DungeonChapterGetAward_Re p)
        {
            // chapter comes from the reply rather than from _dungeonChapterId. The defaults of
            // chapter and obtained_record are replaced by the reply's values.
            Result r = new Result
                       {
                           chapter = p.chapter,
                           obtained_record = p.obtained_record,
                           bonus_result = p.bonus_result
                       };
            base.SetFinishAccept(r);
        }                   
    }
}
