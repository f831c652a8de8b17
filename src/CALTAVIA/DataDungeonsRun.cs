/*
 * Keeps the dungeon records and the current and previous battle in one object. SetData loads the
 * records from a login copy and shares its collections. ClearCurDungeon moves curDungeon into
 * preDungeon. DoDungeonUnload calls it only when a dungeon is still current. Clear puts every
 * field back to its empty state.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// The role's dungeon records (per-dungeon status, chapter award records, per-chapter-type
    /// totals) and the state of the battle in progress and of the one just finished.
    /// </summary>
    public class DataDungeonsRun
    {
        /// <summary>
        /// Keyed by dungeon id; ClearDungeonStatus drops one entry, and SetData or Clear replace
        /// the whole dictionary.
        /// </summary>
        public Dictionary<int, DataDungeonStatus> status = new Dictionary<int, DataDungeonStatus>();
        public List<DataChapterHistory> dungeonChapterHistories = new List<DataChapterHistory>();
        /// <summary>
        /// Neither SetData nor Clear copies these two caches; both only empty them.
        /// </summary>
        public Dictionary<int, int> cachedChapterStarDict = new Dictionary<int, int>();
        public Dictionary<int, int> cachedChapterFinishCountDict = new Dictionary<int, int>();

        /// <summary>
        /// Four count/star pairs, copied one by one in SetData and zeroed in Clear, so a new pair
        /// has to be added in both places.
        /// </summary>
        public int accumulativeNormalFinishCount;
        public int accumulativeNormalFinishStar;
        public int accumulativeHardFinishCount;
        public int accumulativeHardFinishStar;
        public int accumulativeNightmareFinishCount;
        public int accumulativeNightmareFinishStar;
        public int accumulativeDailyFinishCount;
        public int accumulativeDailyFinishStar;

        /// <summary>
        /// Null between runs; ClearCurDungeon is the only method here that moves it into
        /// preDungeon.
        /// </summary>
        public DataDungeon curDungeon;
        public DataDungeon preDungeon;
        public bool preDungeonWin;
        public bool preDungeonRewardCritical;
        public RoomType preDungeonRoomType = RoomType.None;
        public Dictionary<DungeonFinishAwardType, List<ConfBonus>> preDungeonRewardDic = new Dictionary<DungeonFinishAwardType, List<ConfBonus>>();
        public Dictionary<PlayerId, GMultiBattleDungeonTeamMateAward> teammateRewards = new Dictionary<PlayerId, GMultiBattleDungeonTeamMateAward>();
        public DungeonExitOperator exitOperator = DungeonExitOperator.None;
        public int addonesDungeonAttr;

        /// <summary>
        /// Play type of the dungeon last left; kept until the town has handled it.
        /// </summary>
        public DungeonPlayType LastDungeonPlayType { get; private set; }

        /// <summary>
        /// Takes the records of a run built from the login data (NetDataUtil.ToDataDungeonRun);
        /// the chapter caches are rebuilt as dungeons are refreshed.
        /// </summary>
        public void SetData(DataDungeonsRun income)
        {
            // A null income leaves every field as it was, the chapter caches included.
            if (income == null)
                return;
            // The income's collections are taken by reference, not copied, so the two objects
            // share them afterwards.
            status = income.status;
            dungeonChapterHistories = income.dungeonChapterHistories;
            cachedChapterStarDict.Clear();
            cachedChapterFinishCountDict.Clear();
            accumulativeNormalFinishCount = income.accumulativeNormalFinishCount;
            accumulativeNormalFinishStar = income.accumulativeNormalFinishStar;
            accumulativeHardFinishCount = income.accumulativeHardFinishCount;
            accumulativeHardFinishStar = income.accumulativeHardFinishStar;
            accumulativeNightmareFinishCount = income.accumulativeNightmareFinishCount;
            accumulativeNightmareFinishStar = income.accumulativeNightmareFinishStar;
            accumulativeDailyFinishCount = income.accumulativeDailyFinishCount;
            accumulativeDailyFinishStar = income.accumulativeDailyFinishStar;
        }

        public void ClearDungeonStatus(int dungeonId)
        {
            status.Remove(dungeonId);
        }

        /// <summary>
        /// Replaces the record of the first history with this chapter id, or appends one. With
        /// chapters 3 and 5 stored, chapter 5 is overwritten in place, while chapter 7 adds a third
        /// entry.
        /// </summary>
        public void SetDungeonChapterAwardStatus(int chapterId, List<int> obtainedRecord)
        {
            for (int i = 0; i < dungeonChapterHistories.Count; ++i)
            {
                if (dungeonChapterHistories[i].dungeonChapterId == chapterId)
                {
                    dungeonChapterHistories[i].obtained_record = obtainedRecord;
                    return;
                }
            }
            dungeonChapterHistories.Add(new DataChapterHistory { dungeonChapterId = chapterId, obtained_record = obtainedRecord });
        }

        /// <summary>
        /// The finished dungeon becomes the previous one, and its play type the last one.
        /// </summary>
        public void ClearCurDungeon()
        {
            // With no current dungeon, LastDungeonPlayType keeps its earlier value.
            if (curDungeon != null)
                LastDungeonPlayType = curDungeon.playType;
            // Assigned even when curDungeon is null, so a second call with no new dungeon would
            // drop the previous one.
            preDungeon = curDungeon;
            curDungeon = null;
        }

        public void ClearLastDungenType()
        {
            LastDungeonPlayType = DungeonPlayType.None;
        }

        /// <summary>
        /// Leaving the battle scene ends a dungeon that no result closed (a quit).
        /// </summary>
        public void DoDungeonUnload()
        {
            // The null check keeps a dungeon that a result already closed as preDungeon when the
            // scene unloads afterwards.
            if (curDungeon != null)
                ClearCurDungeon();
        }

        public void Clear()
        {
            // New collections rather than Clear(), so collections shared with an earlier SetData
            // source are left untouched.
            status = new Dictionary<int, DataDungeonStatus>();
            dungeonChapterHistories = new List<DataChapterHistory>();
            cachedChapterStarDict.Clear();
            cachedChapterFinishCountDict.Clear();
            accumulativeNormalFinishCount = accumulativeNormalFinishStar = 0;
            accumulativeHardFinishCount = accumulativeHardFinishStar = 0;
            accumulativeNightmareFinishCount = accumulativeNightmareFinishStar = 0;
            accumulativeDailyFinishCount = accumulativeDailyFinishStar = 0;
            curDungeon = null;
            preDungeon = null;
            preDungeonWin = false;
            preDungeonRewardCritical = false;
            preDungeonRoomType = RoomType.None;
            // These collections are owned only by this object, so they are emptied in place.
            preDungeonRewardDic.Clear();
            teammateRewards.Clear();
            exitOperator = DungeonExitOperator.None;
            LastDungeonPlayType = DungeonPlayType.None;
        }
    }
}
