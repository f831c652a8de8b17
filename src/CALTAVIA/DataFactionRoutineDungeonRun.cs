/*
 * Keeps one player's progress through a faction routine dungeon. InitChapters builds the chapters
 * from config, keeps them sorted by ID in chapters and indexes them by ID in chapterIdIndices.
 * SetChapterProgress then links them into a prev/next chain, sets each chapter's unlocked and
 * finished flags from the current and most advanced chapter, and recounts unclaimed chapter
 * rewards. Server data arrives through ApplyRoleData, UpdateDungeons and UpdateRewards; the last
 * two and the Mark methods change the two reward counters by deltas instead of recounting.
 * rewardAcquiredChapters is copied into chapters only inside InitChapters, so it must be filled
 * before that call.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// 军团副本的数据结构.
    /// 章节是通关目标，副本是章节中战斗发生的具体位置(场景).
    /// </summary>
    public class DataFactionRoutineDungeonRun
    {
        /// <summary>
        /// Both ID-keyed collections use Int32EqualityComparer.Instance. currentChapter starts
        /// null, so UpdateDungeons does nothing until SetChapterProgress finds a current chapter.
        /// </summary>
        public DataFactionRoutineDungeonRun()
        {
            currentChapter = null;
            mostAdvancedChapter = null;
            chapters = new List<DataFactionRoutineDungeonChapter>();
            savedMonsters = new List<DataMonsterStatus>();

            rewardAcquiredChapters = new HashSet<int>(Int32EqualityComparer.Instance);
            chapterIdIndices = new Dictionary<int, DataFactionRoutineDungeonChapter>(Int32EqualityComparer.Instance);
        }

        /// <summary>
        /// Raised by UpdateDungeons with EventArgs.Empty each time currentChapter moves to its
        /// NextChapter, after the move, so handlers already see the new current chapter.
        /// </summary>
        public event EventHandler ChapterFinish;

        /// <summary>当前章节. 这是玩家尚未完成的最后一个章节.</summary>
        public DataFactionRoutineDungeonChapter CurrentChapter { get { return currentChapter; } }


        /// <summary>玩家当前可见的最深入的章节. 类似于 UIServerLevelMap.GetHighestUnlockedChapter.</summary>
        public DataFactionRoutineDungeonChapter MostAdvancedChapter { get { return mostAdvancedChapter; } }


        /// <summary>
        /// Each read allocates a new TempList filled with the chapters in sorted ID order. The
        /// chapter objects are the ones this run holds, so changing their flags changes this run's
        /// state.
        /// </summary>
        public TempList<DataFactionRoutineDungeonChapter> AllChapters
        {
            get
            {
                TempList<DataFactionRoutineDungeonChapter> ret = TempList<DataFactionRoutineDungeonChapter>.Alloc();
                ret.AddRange(chapters);
                return ret;
            }
        }
        

        //////////////////////////////////////////////////////////////////// 
        ///  成员变量.
        //////////////////////////////////////////////////////////////////// 

        /// <summary>已经使用的志願加成次數.</summary>
        public int UsedChallenges { get; set; }

        /// <summary>额外购买的志願后追加的志愿加成次数.</summary>
        public int BoughtAddtionalChallenges { get; set; }

        /// <summary>起始章节. 该章节的副本内玩家尚未获得胜利.</summary>
        public int StartingChapterId { get; set; }

        /// <summary>
        /// SetChapterProgress recomputes the chapter count from scratch; after that UpdateDungeons
        /// adds to it and MarkChapterRewardAcquired subtracts from it. The point count is never
        /// recounted here: Clear and Reset zero it, and UpdateDungeons, UpdateRewards and
        /// MarkPointRewardAcquired apply deltas.
        /// </summary>
        public int AvailableChapterRewardCount { get; set; }
        public int AvailablePointRewardCount { get; set; }

        /// <summary>
        /// Read only by Reset: when true and the current chapter has a previous one, Reset restarts
        /// from the previous chapter.
        /// </summary>
        public bool ResetToLastChapter { get; set; }


        //////////////////////////////////////////////////////////////////// 
        ///  成员方法.
        //////////////////////////////////////////////////////////////////// 

        /// <summary>
        /// 根据获得的当前副本进度信息更新玩家进度.
        /// </summary>

        public void ApplyRoleData(DataFactionRoutineDungeonLiteRun liteData)
        {
            // A null snapshot leaves counters and the first-clear set as they were.
            if (liteData == null)
                return;

            UsedChallenges = liteData.UsedChallenges;
            BoughtAddtionalChallenges = liteData.BoughtAddtionalChallenges;

            // The set is cleared and refilled, so a null list empties it. Chapters that already
            // exist keep their ReceivedFirstTimeClearBonuses flags; the new set only reaches
            // chapters made by a later InitChapters.
            List<int> chapterIds = liteData.FirstClearRewardAcuquiredChapterIds;
            int count = (chapterIds == null) ? 0 : chapterIds.Count;

            rewardAcquiredChapters.Clear();
            for (int i = 0; i < count; ++i)
                rewardAcquiredChapters.Add(chapterIds[i]);
        }


        /// <summary>根据章节ID获得章节数据.</summary>
        public DataFactionRoutineDungeonChapter GetChapter(int chapterId)
        {
            DataFactionRoutineDungeonChapter value = null;
            // TryGetValue leaves value null on a miss, so unknown IDs, and any ID before
            // InitChapters has run, give null.
            chapterIdIndices.TryGetValue(chapterId, out value);
            return value;
        }


        /// <summary>取得玩家上次退出时保存的怪物数据.</summary>
        public List<DataMonsterStatus> GetSavedMonsters() { return savedMonsters; }


        /// <summary>
        /// Same-list guard: without it, Clear would empty savedMonsters before AddRange read from
        /// it, leaving the list empty.
        /// </summary>
        public void SetSavedMonsters(IEnumerable<DataMonsterStatus> monsters)
        {
            if (monsters == savedMonsters)
                return;

            savedMonsters.Clear();
            savedMonsters.AddRange(monsters);
        }


        public void ClearSavedMonsters() { savedMonsters.Clear(); }

        public void ClearChapterRewardHistory() { rewardAcquiredChapters.Clear(); }

        /// <summary>
        /// Empties chapters and saved monsters but keeps rewardAcquiredChapters, the challenge
        /// counts and ResetToLastChapter. ClearChapterRewardHistory empties the first-clear set
        /// separately.
        /// </summary>
        public void Clear()
        {
            currentChapter = null;
            mostAdvancedChapter = null;
            chapters.Clear();
            savedMonsters.Clear();
            chapterIdIndices.Clear();
            StartingChapterId = 0;
            AvailablePointRewardCount = 0;
            AvailableChapterRewardCount = 0;
        }

        /// <summary>清除该副本的全部已有进度数据，要求一切从头开始.</summary>
        public void Reset()
        {
            // The most advanced ID is read before the rebuild, and is 0 when there is none.
            // Example: current chapter 3, previous 2, ResetToLastChapter true, so
            // StartingChapterId becomes 2.
            int currentChapterid = 0;
            if (mostAdvancedChapter != null)
                currentChapterid = mostAdvancedChapter.ID;

            int startingChapterId = currentChapter.ID;
            if (ResetToLastChapter && currentChapter.PrevChapter != null)
                startingChapterId = currentChapter.PrevChapter.ID;

            StartingChapterId = startingChapterId;
            UsedChallenges = 0;
            BoughtAddtionalChallenges = 0;
            AvailablePointRewardCount = 0;
            AvailableChapterRewardCount = 0;
            chapters.Clear();

            // InitChapters creates new chapter objects, so all per-chapter progress is dropped.
            // SetChapterProgress then rebuilds the links and flags from the two saved IDs.
            InitChapters();
            SetChapterProgress(StartingChapterId, currentChapterid);
        }


        public void InitChapters()
        {
            // Every non-null config entry becomes a new chapter whose first-clear flag is taken
            // from rewardAcquiredChapters.
            IEnumerator<ConfFactionRoutineDungeonChapter> e = Config.ReadFullDict<ConfFactionRoutineDungeonChapter>().Values.GetEnumerator();
            if (e == null)
                return;

            chapters.Clear();
            ConfFactionRoutineDungeonChapter conf = null;
            DataFactionRoutineDungeonChapter chapter = null;
            while (e.MoveNext())
            {
                conf = e.Current;
                if (conf == null)
                    continue;

                chapter = new DataFactionRoutineDungeonChapter();
                chapter.Conf = conf;
                chapter.ReceivedFirstTimeClearBonuses = rewardAcquiredChapters.Contains(chapter.ID);

                chapters.Add(chapter);
                // The indexer overwrites any entry left from an earlier build with the same ID
                // instead of throwing.
                chapterIdIndices[chapter.ID] = chapter;
            }
            
            e.Dispose();
            if (chapters.Count <= 0)
                return;

            // Sorting by ID makes list order the chapter order that SetChapterProgress links and
            // FindNextChapterRewardIndex scans.
            GenericUtils.NullSedimentingSort(chapters, ChapterComparer.Instance);
        }
        
        /// <summary>设置玩家当前的进度.</summary>
        public void SetChapterProgress(int currentChapterId, int mostAdvancedChapterId)
        {
            DataFactionRoutineDungeonChapter prevChapter = null;
            DataFactionRoutineDungeonChapter chapter = null;

            int count = chapters.Count;
            // An unknown current ID returns here, leaving mostAdvancedChapter, the flags and the
            // counts as they were.
            currentChapter = GetChapter(currentChapterId);
            if (currentChapter == null)
                return;

            mostAdvancedChapter = GetChapter(mostAdvancedChapterId);
            AvailableChapterRewardCount = 0;

            int currentIndex = chapters.IndexOf(currentChapter);
            // An unknown most-advanced ID gives index -1, so maxIndex falls back to currentIndex.
            int advancedIndex = chapters.IndexOf(mostAdvancedChapter);
            // maxIndex is the last unlocked chapter, one past the most advanced, capped to the
            // last index. Example with 5 chapters, current 1 and advanced 2: maxIndex 3, so
            // chapters 0 to 2 are finished, 3 is unlocked but unfinished, and 4 is locked.
            int maxIndex = Math.Max(advancedIndex + 1, currentIndex);

            // Example with 3 chapters and advanced 2: 2 + 1 = 3 is capped to 2, so the last
            // chapter stays unlocked and unfinished.
            if (maxIndex >= chapters.Count)
                maxIndex = chapters.Count - 1;

            // chapters before current.
            for (int i = 0; i < currentIndex; ++i)
            {
                chapter = chapters[i];
                // prevChapter follows list order, so each chapter's PrevChapter and NextChapter
                // match its list neighbours.
                LinkChapters(prevChapter, chapter);
                prevChapter = chapter;
                chapter.Unlocked = true;
                chapter.Finished = true;

                // Every finished chapter without its first-clear bonus adds one claimable chapter
                // reward.
                if (!chapter.ReceivedFirstTimeClearBonuses)
                    AvailableChapterRewardCount++;
            }

            {
                LinkChapters(prevChapter, currentChapter);
                prevChapter = currentChapter;
                currentChapter.Unlocked = true;
                // The current chapter counts as finished only when a later chapter is unlocked
                // beyond it.
                currentChapter.Finished = (currentIndex < maxIndex);

                if (currentChapter.Finished && !currentChapter.ReceivedFirstTimeClearBonuses)
                    AvailableChapterRewardCount++;
            }

            // chapters beyond current.
            if (maxIndex > currentIndex)
            {
                for (int i = currentIndex + 1; i < maxIndex; ++i)
                {
                    chapter = chapters[i];
                    LinkChapters(prevChapter, chapter);
                    prevChapter = chapter;
                    chapter.Unlocked = true;
                    chapter.Finished = true;

                    if (!chapter.ReceivedFirstTimeClearBonuses)
                        AvailableChapterRewardCount++;
                }

                chapter = chapters[maxIndex];
                LinkChapters(prevChapter, chapter);
                prevChapter = chapter;
                chapter.Unlocked = true;
                chapter.Finished = false;
            }

            // Everything past maxIndex is linked but locked.
            for (int i = maxIndex + 1; i < count; ++i)
            {
                chapter = chapters[i];
                LinkChapters(prevChapter, chapter);
                prevChapter = chapter;
                chapter.Unlocked = false;
                chapter.Finished = false;
            }
        }


        public void UpdateDungeons(IList<DataFactionRoutineDungeonProgress> dungeonPatches)
        {
            if (dungeonPatches == null)
                return;

            if (currentChapter == null)
                return;

            DataFactionRoutineDungeonChapter chapter = null;
            DataFactionRoutineDungeonProgress progress = null;
            int availableCountBefore = 0;
            int availableCountAfter = 0;
            bool finishedBefore = false;

            int count = dungeonPatches.Count;
            for (int i = 0; i < count; ++i)
            {
                progress = dungeonPatches[i];
                if (progress == null)
                    continue;

                // The previous lookup is reused while consecutive patches share a chapter ID.
                if (chapter == null || chapter.ID != progress.ChapterId)
                    chapter = GetChapter(progress.ChapterId);

                if (chapter == null)
                    continue;

                // Captured from currentChapter, not from the patched chapter, to tell whether this
                // patch is what finished it.
                finishedBefore = currentChapter.Finished;

                // Unclaimed point rewards before and after the patch; only the difference goes
                // into AvailablePointRewardCount, so rewards counted earlier are not counted
                // twice.
                availableCountBefore = chapter.AvailableRewardCount - chapter.AcquiredRewardCount;
                chapter.UpdateDungeon(progress);
                availableCountAfter = chapter.AvailableRewardCount - chapter.AcquiredRewardCount;
                
                AvailablePointRewardCount += (availableCountAfter - availableCountBefore);

                // 检查是否推进了 currentChapter. 
                if (currentChapter != null)
                {
                    // The current chapter moves on only when finished with all its points earned,
                    // and by at most one chapter per patch. The last chapter has no NextChapter
                    // and stays current.
                    if (currentChapter.Finished && currentChapter.EarnedPoints >= currentChapter.TotalPoints)
                    {
                        if (currentChapter.NextChapter != null)
                        {
                            // Counted only when this patch finished the chapter; a chapter already
                            // finished beforehand is not added again here.
                            if (!finishedBefore)
                                AvailableChapterRewardCount++;

                            currentChapter = currentChapter.NextChapter;
                            currentChapter.Unlocked = true;
                            OnChapterFinish(EventArgs.Empty);
                        }
                    }
                }
            }
        }


        public void UpdateRewards(Dictionary<int, IList<DataFactionRoutineDungeonPointReward>> rewardStatus)
        {
            if (rewardStatus == null)
                return;

            DataFactionRoutineDungeonChapter chapter = null;
            DataFactionRoutineDungeonPointReward reward = null;
            int rewardOrdinal = -1;
            int count = 0;
            bool isTakenBefore = false;

            Dictionary<int, IList<DataFactionRoutineDungeonPointReward>>.Enumerator e = rewardStatus.GetEnumerator();
            while (e.MoveNext())
            {
                // Keys are reward ordinals; negative ones are skipped.
                rewardOrdinal = e.Current.Key;

                if (rewardOrdinal < 0)
                    continue;

                count = 0;
                if (e.Current.Value != null)
                    count = e.Current.Value.Count;

                for (int i = 0; i < count; ++i)
                {
                    reward = e.Current.Value[i];
                    if (reward == null)
                        continue;

                    // The chapter variable persists across dictionary entries, so a lookup is
                    // reused while reward chapter IDs repeat.
                    if (chapter == null || chapter.ID != reward.ChapterId)
                        chapter = GetChapter(reward.ChapterId);

                    if (chapter == null)
                        continue;

                    // The counter drops only on a change from not taken to taken, so repeating an
                    // update for a reward already taken changes nothing.
                    isTakenBefore = chapter.IsPointRewardTaken(rewardOrdinal);
                    chapter.UpdateReward(rewardOrdinal, reward);
                    if (!isTakenBefore && chapter.IsPointRewardTaken(rewardOrdinal))
                        AvailablePointRewardCount--;
                }
            }
        }


        public void MarkChapterRewardAcquired(int chapterId)
        {
            // The ID is recorded even when no chapter has it yet, so a later InitChapters still
            // marks that chapter.
            rewardAcquiredChapters.Add(chapterId);
            DataFactionRoutineDungeonChapter chapter = GetChapter(chapterId);

            if (chapter != null)
            {
                chapter.ReceivedFirstTimeClearBonuses = true;
                AvailableChapterRewardCount--;
            }
        }


        public void MarkPointRewardAcquired(int chapterId, int stageIndex, int rewardOrdinal, int variation, long myId, string myName)
        {
            DataFactionRoutineDungeonChapter chapter = GetChapter(chapterId);
            if (chapter == null)
                return;

            // An unknown chapter returns without changes; otherwise the call is handed to the
            // chapter and one point reward leaves the count.
            chapter.MarkPointRewardAcquired(stageIndex, rewardOrdinal, variation, myId, myName);
            AvailablePointRewardCount--;
        }


        public int FindNextChapterRewardIndex()
        {
            DataFactionRoutineDungeonChapter chapter = null;
            int count = chapters.Count;
            // Returns the first chapter that is unfinished or lacks its first-clear bonus.
            // Example: chapter 0 finished with bonus, chapter 1 finished without bonus, so the
            // result is 1. The loop runs to i == count; if the lookup there gives null, the result
            // is the last index, and Max keeps it at 0 for an empty list.
            for (int i = 0; i <= count; ++i)
            {
                chapter = chapters.GetItemEx(i);
                // (i == count) 的情况相当于 chapters 的最后一个元素其实是没通关的.
                // 这个数据结构在可用于构造的章节数目必需大于0.
                if (chapter == null)
                    return Math.Max(i - 1, 0);

                // 找出第一个未通关的章节，或者未领取该章节奖励的章节.
                if (!chapter.Finished || !chapter.ReceivedFirstTimeClearBonuses)
                    return i;
            }

            return 0;
        }


        /// <summary>
        /// Orders chapters by ascending ID: the result is negative when x.ID is below y.ID.
        /// </summary>
        private class ChapterComparer : Singleton<ChapterComparer>, IComparer<DataFactionRoutineDungeonChapter>
        {
            public int Compare(DataFactionRoutineDungeonChapter x, DataFactionRoutineDungeonChapter y)
            {
                return (x.ID - y.ID);
            }
        }


        /// <summary>
        /// With no subscribers nothing is raised.
        /// </summary>
        private void OnChapterFinish(EventArgs e)
        {
            if (ChapterFinish != null)
                ChapterFinish(this, e);
        }




        /// <summary>
        /// Either end may be null. With prev null, next becomes the head of the chain with
        /// PrevChapter null.
        /// </summary>
        private void LinkChapters(DataFactionRoutineDungeonChapter prev, DataFactionRoutineDungeonChapter next)
        {
            if (prev != null)
                prev.NextChapter = next;

            if (next != null)
                next.PrevChapter = prev;
        }




        private HashSet<int> rewardAcquiredChapters;    // 该角色已经获得过通关奖励的章节，为不变量，用于 InitChapters 的构造.
        private DataFactionRoutineDungeonChapter mostAdvancedChapter;   // 该角色未完成的最深入的一个章节.
        private DataFactionRoutineDungeonChapter currentChapter;        // 该角色当期的章节(最深入的未完成章节).
        private List<DataFactionRoutineDungeonChapter> chapters;        // 该副本中的全部章节.
        private List<DataMonsterStatus> savedMonsters;                   // 该角色当期保存的怪物状态.
        /// <summary>
        /// ID lookup behind GetChapter. InitChapters fills it and only Clear empties it.
        /// </summary>
        private Dictionary<int, DataFactionRoutineDungeonChapter> chapterIdIndices;

    }

    /// <summary>
    /// Plain holder of time-ranking fields; no code shown here fills or reads them.
    /// </summary>
    public class DataFactionRoutineDungeonTimeRanking
    {
        public int Ranking { get; set; }
        public int Name { get; set; }
        public int Badge { get; set; }
        public long Time { get; set; }
    }
}
