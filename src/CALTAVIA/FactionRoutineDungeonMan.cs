/*
 * Client state and server calls for the faction routine dungeon: chapter and dungeon progress,
 * challenge counts, point and first-clear rewards, and rankings. Timers built from config raise
 * events at the daily start, at the battle-window end and at time-of-day 0. Going offline or
 * losing membership clears the run data. After joining, three requests (chapters, dungeons,
 * rewards) go out together, and JoinedFrdUpdateEvents buffers their results until all three have
 * arrived. It then applies them in a fixed order through the same handlers the version-sync units
 * use, and raises JoinedUpdateFinish. The day-change timer resets run data only after that joined
 * update has finished.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class FactionRoutineDungeonMan : Bean<FactionRoutineDungeonMan>
    {
        /// <summary>
        /// TimeMan action IDs, kept so a config reload can remove and re-add these two timers.
        /// </summary>
        int activityStartUuid;
        int battleWindowCloseUuid;

        /// <summary>
        /// The seconds the current timers were registered with; a reload compares against them to
        /// detect changes.
        /// </summary>
        long startAtSec;
        long endAtSec;

        /// <summary>
        /// True once the joined update has applied all three results; cleared when going offline or
        /// leaving, and checked by the day-change reset.
        /// </summary>
        bool joinedUpdateFinished;

        /// <summary>
        /// Created in the constructor, so it exists before OnInit; its ChapterFinish is forwarded
        /// as this manager's ChapterFinish event.
        /// </summary>
        DataFactionRoutineDungeonRun data;

        JoinedFrdUpdateEvents joinedUpdateEvents;

        public FactionRoutineDungeonMan() : base()
        {
            this.data = new DataFactionRoutineDungeonRun();
            this.data.ChapterFinish += this.OnChapterFinish;

            this.joinedUpdateEvents = new JoinedFrdUpdateEvents();
        }

        /// <summary>
        /// Only read here to look up LastChallengedChapter.
        /// </summary>
        public int LastChallengedChapterId { get; set; }

        public int LastChallengedDungeonIndex { get; set; }

        // how much point the local user has made.
        public int MemberChallengePoint { get; set; }
        // The total damage the user dealt to the current dungeon.
        public long CausedDamage { get; set; }

        public FFAction<object, EventArgs> ActivityStart { get; set; }

        public FFAction<object, EventArgs> BattleWindowClose { get; set; }

        public FFAction<object, EventArgs> DateChange { get; set; }

        public FFAction<object, EventArgs> BoughtAdditionalChallenge { get; set; }

        // $arg type: EventArgs
        public FFAction<object, EventArgs> SetChapter { get; set; }

        // $arg type: EventArgs
        public FFAction<object, EventArgs> DungeonProgress { get; set; }
        
        // $arg type: EventArgs
        public FFAction<object, EventArgs> ChapterFinish { get; set; }
        
        // $arg type: EventArgs
        public FFAction<object, EventArgs> UpdateRewards { get; set; }

        // $arg type: EventArgs
        public FFAction<object, EventArgs> JoinedUpdateFinish { get; set; }

        // $arg type: EventArgs
        public FFAction<object, EventArgs> FinishedSetResetMethod { get; set; }

        // $arg type: FactionRoutineDungeonAcquiredRewardEventArgs
        public FFAction<object, FactionRoutineDungeonAcquiredRewardEventArgs> AcquiredPointReward { get; set; }

        public FFAction<object, FactionRoutineDungeonAcquiredRewardEventArgs> AcquiredFirstTimeClearReward { get; set; }

        public FFAction<object, FactionRoutineDungeonRankingEventArgs> FetchedFactionRankings { get; set; }

        public FFAction<object, FactionRoutineDungeonRankingEventArgs> FetchedMemberRankings { get; set; }

        /// <summary>
        /// True from start_at until the end of the day, not only until end_at. Example: start 72000
        /// and end 79200 means 80000 is business hour but not battle hour.
        /// </summary>
        public bool IsInBusinessHour
        {
            get
            {
                long passedSec = Bean<TimeMan>.Instance.TimeOfDay();
                return passedSec >= Config.factionroutinedungeonconst.start_at.Seconds;
            }
        }

        public bool IsInBattleHour
        {
            get
            {
                if (false == this.IsInBusinessHour)
                {
                    return false;
                }

                long passedSec = Bean<TimeMan>.Instance.TimeOfDay();
                return passedSec <= Config.factionroutinedungeonconst.end_at.Seconds;
            }
        }

        /// <summary>
        /// Looked up by ID on every read, so it follows chapter data updates.
        /// </summary>
        public DataFactionRoutineDungeonChapter LastChallengedChapter
        {
            get { return this.data.GetChapter(this.LastChallengedChapterId); }
        }

        public DataFactionRoutineDungeonChapter CurrentChapter
        {
            get
            {
                return this.data.CurrentChapter;
            }
        }

        public int CurrentChapterId
        {
            get { return this.CurrentChapter == null ? 0 : this.CurrentChapter.ID; }
        }

        public TempList<DataFactionRoutineDungeonChapter> AllChapters
        {
            get { return this.data.AllChapters; }
        }

        public string MostAdvancedChapterName
        {
            get
            {
                if (this.data.MostAdvancedChapter != null)
                {
                    return this.data.MostAdvancedChapter.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public bool ResetToLastChapter
        {
            get
            {
                return this.data.ResetToLastChapter;
            }
        }

        /// <summary>
        /// Free challenges plus bought ones minus used ones, without clamping; for example 3 + 1 -
        /// 2 = 2.
        /// </summary>
        public int RemainingChallenges
        {
            get
            {
                int chances = Config.factionroutinedungeonconst.free_challenge_count;
                chances += this.data.BoughtAddtionalChallenges;
                chances -= this.data.UsedChallenges;
                return chances;
            }
        }

        /// <summary>
        /// One purchase is allowed per entry in additional_challenge_costs, and the count bought so
        /// far is also the index of the next cost.
        /// </summary>
        public bool HasChallengeChancesLeftForPurchase
        {
            get
            {
                int alreadyBoughtCount = this.data.BoughtAddtionalChallenges;
                return alreadyBoughtCount < Config.factionroutinedungeonconst.additional_challenge_costs.Length;
            }
        }

        /// <summary>
        /// The VIP privilege value is the number of purchases allowed; buying stays possible while
        /// it is greater than the number already bought.
        /// </summary>
        public bool IsVipLevelEnoughToBuyNextChallengeChance
        {
            get
            {
                var vipMan = Bean<VIPMan>.Instance;
                int allowedMaxNumber = vipMan.GetPrivilegeValue(ConfVIP.PrivilegeType.FACTION_ROUTINE_DUNGEON_EXTRA_DRILL);
                return allowedMaxNumber > this.data.BoughtAddtionalChallenges;
            }
        }

        /// <summary>
        /// The bought count indexes the cost table; after 2 purchases this returns the entry at
        /// index 2.
        /// </summary>
        public ConfCost NextChallengeChanceCost
        {
            get
            {
                var allCosts = Config.factionroutinedungeonconst.additional_challenge_costs;
                var costIndex = this.data.BoughtAddtionalChallenges;
                return CollectionUtils.GetItemEx<ConfCost>(allCosts, costIndex);
            }
        }

        public int AvailableChapterRewardCount
        {
            get { return this.data.AvailableChapterRewardCount; }
        }

        public int NextChapterRewardIndex
        {
            get { return this.data.FindNextChapterRewardIndex(); }
        }

        /// <summary>
        /// Outside business hours this is 0. Otherwise it counts claimable chapter rewards, plus
        /// claimable point rewards unless the faction was changed today. Only when that sum is 0
        /// does it fall back to the remaining challenges during battle hours, for example 2
        /// challenges left gives 2.
        /// </summary>
        public int BadgeCount
        {
            get
            {
                int badgeCount = 0;
                bool changedFactionToday = false;

                // use this to ensure this method is only called when
                // within faction business hour.
                if (false == this.IsInBusinessHour)
                {
                    return 0;
                }

                badgeCount = this.data.AvailableChapterRewardCount;

                // Faction is forbibben to change again today,
                // the point ranking rewards will no longer available.
                changedFactionToday = CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan>.Instance.IsChangedFactionToday;
                if (false == changedFactionToday)
                {
                    badgeCount += this.data.AvailablePointRewardCount;
                }

                if (badgeCount > 0)
                {
                    return badgeCount;
                }

                return this.IsInBattleHour ? this.RemainingChallenges : 0;
            }
        }

        /// <summary>
        /// Timers are not added here; OnConfigLoadOrReload adds them once config values are
        /// available.
        /// </summary>
        public override void OnInit()
        {
            Config.OnConfigLoadOrReload += this.OnConfigLoadOrReload;

            CALTAVIA.Net.SyncLayer syncLayer = Bean<CALTAVIA.Net.SyncLayer>.Instance;
            // Delegate.Combine appends this handler to any existing offline handlers instead of
            // replacing them.
            syncLayer.OnUserOffline = (FFAction<RejectReason>)System.Delegate.Combine(syncLayer.OnUserOffline, new FFAction<RejectReason>(this.OnUserOffline));

            var localMan = CALTAVIA.Bean<CALTAVIA.LocalUserFactionMan>.Instance;
            localMan.FetchedRoleData = localMan.FetchedRoleData + this.OnFetchedRoleData;
            localMan.GainedMembership = localMan.GainedMembership + this.OnGainMembership;
            localMan.LostMembership = localMan.LostMembership + this.OnLostMembership;

            var frdSyncStatus = new VersionSyncFactionRoutineDungeon();
            var frdRewardsSyncStatus = new VersionSyncFactionRoutineDungeonRewards();
            var frdChapterSyncStatus = new VersionSyncFactionRoutineDungeonChapter();

            // The sync units report through the same handlers that the joined update calls.
            frdSyncStatus.UpdateProgress += this.OnUpdateDungeons;
            frdRewardsSyncStatus.UpdateRewards += this.OnUpdateRewards;
            frdChapterSyncStatus.UpdateChapter += this.OnUpdateChapters;

            var versionSyncMan = Bean<VersionSyncMan>.Instance;
            versionSyncMan.RegisterUnit(frdSyncStatus);
            versionSyncMan.RegisterUnit(frdRewardsSyncStatus);
            versionSyncMan.RegisterUnit(frdChapterSyncStatus);
            versionSyncMan.SetSyncPolicy(frdRewardsSyncStatus.UnitIdentifier, false);
        }

        /// <summary>
        /// Walks back from the current chapter through PrevChapter and stops at StartingChapterId.
        /// A chapter counts as open when it lies between the starting and current chapters, both
        /// included. With no current chapter the result is false.
        /// </summary>
        public bool IsChapterOpenToday(int chapterId)
        {
            DataFactionRoutineDungeonChapter currentChapter = this.CurrentChapter;
            while (currentChapter != null)
            {
                // if currentChapter is one of the opened chapter
                if (currentChapter.ID == chapterId)
                {
                    // it is opened obviously
                    return true;
                }

                // if currentChapter is the first one in all chapters
                if (currentChapter.ID == this.data.StartingChapterId)
                {
                    // it is no opened chapter
                    return false;
                }

                // see its prev chapter
                currentChapter = currentChapter.PrevChapter;
            }

            return false;
        }

        /// <summary>
        /// Returns 0 for the current chapter or when there is none, and -1 when the ID is found
        /// among earlier chapters. Every other ID returns 1, including IDs that match no chapter.
        /// </summary>
        public int CompareToCurrentChapter(int chapterId)
        {
            // if currentChapter is not null, 
            // must be one of the set in Config
            DataFactionRoutineDungeonChapter currentChapter = this.CurrentChapter;
            if (currentChapter == null
                || currentChapter.ID == chapterId)
            {
                return 0;
            }

            for (var chapter = currentChapter.PrevChapter
                ; chapter != null
                ; chapter = chapter.PrevChapter)
            {
                if (chapter.ID == chapterId)
                {
                    // currentChapter > chapter <==> chapter < currentChapter
                    return -1;
                }
            }

            // if the given "chapter" is not earlier than the currentChapter,
            // it must be later than the currentChapter, thus no to check the next chapter.
            return 1;
        }

        public DataFactionRoutineDungeonChapter GetChapter(int chapterId)
        {
            return this.data.GetChapter(chapterId);
        }

        /// <summary>
        /// Looks the chapter up again by ID in the current data; a null argument returns null.
        /// </summary>
        public DataFactionRoutineDungeonChapter GetNewVersionOfChapter(DataFactionRoutineDungeonChapter chapter)
        {
            if (chapter == null)
            {
                return null;
            }

            return this.data.GetChapter(chapter.ID);
        }

        public List<DataMonsterStatus> GetSavedMonsters()
        {
            return this.data.GetSavedMonsters();
        }

        public void SetSavedMonsters(IEnumerable<DataMonsterStatus> monsters)
        {
            this.data.SetSavedMonsters(monsters);
        }

        public void ClearSavedMonsters()
        {
            this.data.ClearSavedMonsters();
        }

        /// <summary>
        /// Changes only the local count; no request is sent.
        /// </summary>
        public void ConsumeChallengeChance()
        {
            this.data.UsedChallenges += 1;
        }

        /// <summary>
        /// Each public request method sends a task, and the matching Recv method applies the result
        /// and raises the related event.
        /// </summary>
        public void BuyAdditionalChallengeChance()
        {
            this.CommitBuyAdditionalChallengeChance();
        }

        public void AcquireShareOfPointReward(
              int chapterId
            , int stageIndex
            , int rewardOrdinal)
        {
            this.CommitAcquireShareOfPointReward(chapterId, stageIndex, rewardOrdinal);
        }

        public void AcquireFirstTimeClearReward(int chapterId)
        {
            this.CommitAcquireFirstTimeClearReward(chapterId);
        }

        public void FetchFactionRankings(int chapterId)
        {
            this.CommitFetchFactionRankings(chapterId);
        }

        public void FetchMemberRankings()
        {
            this.CommitFetchMemberRankins();
        }
        
        public void SetResetMethod(bool resetToPreviousChapter)
        {
            this.CommitSetResetMethod(resetToPreviousChapter);
        }

        /// <summary>
        /// Each protected On method raises its event with this manager as sender, but only when it
        /// has listeners.
        /// </summary>
        protected virtual void OnActivityStart(EventArgs e)
        {
            if (this.ActivityStart != null)
            {
                this.ActivityStart(this, e);
            }
        }

        protected virtual void OnBattleWindowClose(EventArgs e)
        {
            if (this.BattleWindowClose != null)
            {
                this.BattleWindowClose(this, e);
            }
        }

        protected virtual void OnDateChange(EventArgs e)
        {
            if (this.DateChange != null)
            {
                this.DateChange(this, e);
            }
        }

        protected virtual void OnBoughtAdditionalChallenge(EventArgs e)
        {
            if (this.BoughtAdditionalChallenge != null)
            {
                this.BoughtAdditionalChallenge(this, e);
            }
        }

        protected virtual void OnAcquiredPointReward(FactionRoutineDungeonAcquiredRewardEventArgs e)
        {
            if (this.AcquiredPointReward != null)
            {
                this.AcquiredPointReward(this, e);
            }
        }

        protected virtual void OnAcquiredFirstTimeClearReward(FactionRoutineDungeonAcquiredRewardEventArgs e)
        {
            if (this.AcquiredFirstTimeClearReward != null)
            {
                this.AcquiredFirstTimeClearReward(this, e);
            }
        }

        protected virtual void OnFetchedFactionRankings(FactionRoutineDungeonRankingEventArgs e)
        {
            if (this.FetchedFactionRankings != null)
            {
                this.FetchedFactionRankings(this, e);
            }
        }

        protected virtual void OnFetchedMemberRankings(FactionRoutineDungeonRankingEventArgs e)
        {
            if (this.FetchedMemberRankings != null)
            {
                this.FetchedMemberRankings(this, e);
            }
        }

        protected virtual void OnFinishedSetResetMethod(EventArgs e)
        {
            if (this.FinishedSetResetMethod != null)
            {
                this.FinishedSetResetMethod(this, e);
            }
        }

        protected virtual void OnSetChapter(EventArgs e)
        {
            if (this.SetChapter != null)
            {
                this.SetChapter(this, e);
            }
        }
        
        protected virtual void OnDungeonProgress(EventArgs e)
        {
            if (this.DungeonProgress != null)
            {
                this.DungeonProgress(this, e);
            }
        }

        protected virtual void OnChapterFinish(EventArgs e)
        {
            if (this.ChapterFinish != null)
            {
                this.ChapterFinish(this, e);
            }
        }

        protected virtual void OnUpdateRewards(EventArgs e)
        {
            if (this.UpdateRewards != null)
            {
                this.UpdateRewards(this, e);
            }
        }

        protected virtual void OnJoinedUpdateFinish(EventArgs e)
        {
            if (this.JoinedUpdateFinish != null)
            {
                this.JoinedUpdateFinish(this, e);
            }
        }

        /// <summary>
        /// Registers three time-of-day actions: start, end, and day change at 0. Only the start and
        /// end IDs are stored, so a reload leaves the day-change action as it is.
        /// </summary>
        void OnConfigLoad()
        {
            this.startAtSec = Config.factionroutinedungeonconst.start_at.Seconds;
            this.activityStartUuid = Bean<TimeMan>.Instance.AddRefreshTimeAction(
                  Config.factionroutinedungeonconst.start_at.Seconds
                , this.OnTimerActivityStart);

            this.endAtSec = Config.factionroutinedungeonconst.end_at.Seconds;
            this.battleWindowCloseUuid = Bean<TimeMan>.Instance.AddRefreshTimeAction(
                  Config.factionroutinedungeonconst.end_at.Seconds
                , this.OnTimerBattleWindowClose);

            // Add refresh date after all date-related member been inited.
            // Make sure there is no re-init sequence sensitive.
            Bean<TimeMan>.Instance.AddRefreshTimeAction(
                  0
                , this.OnTimerDateChange);
        }

        /// <summary>
        /// Only timers whose second value changed are replaced: the old action is removed by its
        /// stored ID and a new one is added. Example: start_at moving from 72000 to 68400 moves the
        /// start timer and leaves the end timer alone.
        /// </summary>
        void OnConfigReload()
        {
            long newStartAtSec = Config.factionroutinedungeonconst.start_at.Seconds;
            if (newStartAtSec != this.startAtSec)
            {
                // remove old
                Bean<TimeMan>.Instance.RemoveRefreshTimeAction(this.activityStartUuid);

                // push new
                this.startAtSec = newStartAtSec;

                this.activityStartUuid = Bean<TimeMan>.Instance.AddRefreshTimeAction(
                      newStartAtSec
                    , this.OnTimerActivityStart);
            }

            long newEndAtSec = Config.factionroutinedungeonconst.end_at.Seconds;
            if (newEndAtSec != this.endAtSec)
            {
                // remove old
                Bean<TimeMan>.Instance.RemoveRefreshTimeAction(this.battleWindowCloseUuid);

                // push new
                this.endAtSec = newEndAtSec;

                this.battleWindowCloseUuid = Bean<TimeMan>.Instance.AddRefreshTimeAction(
                      newEndAtSec
                    , this.OnTimerBattleWindowClose);
            }
        }

        void OnConfigLoadOrReload(bool isFirstLoad)
        {
            if (isFirstLoad) this.OnConfigLoad();
            else this.OnConfigReload();
        }

        /// <summary>
        /// Also clears the chapter reward history, which leaving the faction keeps. Until a new
        /// joined update finishes, day changes will not reset the data.
        /// </summary>
        void OnUserOffline(RejectReason reason)
        {
            this.data.Clear();
            this.data.ClearChapterRewardHistory();
            this.joinedUpdateFinished = false;
        }

        void OnFetchedRoleData(object sender, FactionRoleEventArgs e)
        {
            if (e == null) return;

            // Only challenge counts and first-clear reward chapter IDs come from role data;
            // chapters and progress come from the joined update.
            this.data.ApplyRoleData(new DataFactionRoutineDungeonLiteRun
            {
                UsedChallenges  = e.RoutineDungeon.UsedCount,
                BoughtAddtionalChallenges = e.RoutineDungeon.BoughtCount,
                FirstClearRewardAcuquiredChapterIds = e.RoutineDungeon.ObtainedRewards,
            });
        }

        void OnGainMembership()
        {
            // Chapters are initialised before the requests, and the buffer is cleared so results
            // left from an earlier join cannot combine with the new ones.
            this.data.InitChapters();

            this.joinedUpdateEvents.Clear();
            this.JoinedCommitChapterGet();
            this.JoinedCommitDungeonsGet();
            this.JoinedCommitRewardsGet();
        }

        void OnLostMembership()
        {
            this.data.Clear();
            this.joinedUpdateFinished = false;
        }

        void OnTimerActivityStart(int actionId)
        {
            this.OnActivityStart(EventArgs.Empty);
        }

        void OnTimerBattleWindowClose(int actionId)
        {
            this.OnBattleWindowClose(EventArgs.Empty);
        }

        void OnTimerDateChange(int actionId)
        {
            // Data is reset only after a finished joined update, but DateChange is raised either
            // way.
            if (this.joinedUpdateFinished)
            {
                this.data.Reset();
            }

            this.OnDateChange(EventArgs.Empty);
        }

        NetworkTask JoinedCommitChapterGet()
        {
            var request = new TaskFactionRoutineDungeonChaptersGet();
            return NetCommitTaskTools.CommitTask<TaskFactionRoutineDungeonChaptersGet>(request, this.JoinedRecvChapterGet);
        }

        NetworkTask JoinedCommitDungeonsGet()
        {
            var request = new TaskFactionRoutineDungeonGet();
            return NetCommitTaskTools.CommitTask<TaskFactionRoutineDungeonGet>(request, this.JoinedRecvDungeonsGet);
        }

        NetworkTask JoinedCommitRewardsGet()
        {
            var request = new TaskFactionRoutineDungeonRewardsGet();
            return NetCommitTaskTools.CommitTask<TaskFactionRoutineDungeonRewardsGet>(request, this.JoinedRecvRewardsGet);
        }

        NetworkTask CommitBuyAdditionalChallengeChance()
        {
            var request = new TaskBuyAdditionalChallengeChance();
            return NetCommitTaskTools.CommitTask(request, this.RecvBuyAddtionalChallengeChance);
        }

        NetworkTask CommitAcquireShareOfPointReward(
              int chapterId
            , int stageIndex
            , int rewardOrdinal)
        {
            var request = new TaskAcquireShareOfPointReward(
                  chapterId
                , stageIndex
                , rewardOrdinal);

            return NetCommitTaskTools.CommitTask(request, this.RecvAcquireShareOfPointReward);
        }

        NetworkTask CommitAcquireFirstTimeClearReward(int chapterId)
        {
            var request = new TaskFactionRoutineDungeonFirstClearRewardGet(chapterId);
            return NetCommitTaskTools.CommitTask(request, this.RecvAcquireFirstTimeClearReward);
        }

        NetworkTask CommitFetchFactionRankings(int chapterId)
        {
            var factionId = Bean<CALTAVIA.LocalUserFactionMan>.Instance.FactionId;
            var request = new TaskFactionRoutineDungeonChapterRanking(
                  chapterId
                , factionId);

            return NetCommitTaskTools.CommitTask(request, this.RecvFetchFactionRankings);
        }

        NetworkTask CommitFetchMemberRankins()
        {
            var factionId = Bean<CALTAVIA.LocalUserFactionMan>.Instance.FactionId;
            var request = new TaskFactionRoutineDungeonPointRanking(factionId);
            return NetCommitTaskTools.CommitTask(request, this.RecvFetchMemberRankings);
        }

        NetworkTask CommitSetResetMethod(bool resetToPreviousChapter)
        {
            var request = new TaskFactionRoutineDungeonResetMethodSet(resetToPreviousChapter);
            return NetCommitTaskTools.CommitTask(request, this.RecvSetResetMethod);
        }

        /// <summary>
        /// Each joined receive stores its part and calls DoUpdate, which waits until the other two
        /// parts are also present. A null result leaves its part unset, so the combined update does
        /// not run.
        /// </summary>
        void JoinedRecvChapterGet(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskFactionRoutineDungeonChaptersGet, TaskFactionRoutineDungeonChaptersGet.Result>(t);
            if (result == null) return;

            this.joinedUpdateEvents.ChapterEventArgs = new FactionRoutineDungeonChapterEventArgs
            {
                  MostAdvancedChapterId = result.MostAdvancedChapterId
                , StartingChapterId     = result.StartingChapterId
                , CurrentChapterId      = result.CurrentChapterId
                , ResetToLastChapter    = result.ResetToLastChapter
            };

            this.joinedUpdateEvents.DoUpdate(this);
        }

        void JoinedRecvDungeonsGet(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskFactionRoutineDungeonGet, TaskFactionRoutineDungeonGet.Result>(t);
            if (result == null) return;

            // The dungeons are copied into a new list so the stored args do not hold the result's
            // own collection.
            var temp = new List<DataFactionRoutineDungeonProgress>();
            temp.AddRange(result.Dungeons);
            this.joinedUpdateEvents.ProgressEventArgs = new FactionRoutineDungeonProgressEventArgs
            {
                Dungeons = temp
            };

            this.joinedUpdateEvents.DoUpdate(this);
        }

        void JoinedRecvRewardsGet(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskFactionRoutineDungeonRewardsGet, TaskFactionRoutineDungeonRewardsGet.Result>(t);
            if (result == null) return;

            this.joinedUpdateEvents.RewardsEventArgs = new FactionRoutineDungeonRewardsEventArgs
            {
                RewardStatus = result.RewardStatus
            };

            this.joinedUpdateEvents.DoUpdate(this);
        }

        /// <summary>
        /// The cost is synced first, then the local purchase count goes up, which moves
        /// NextChallengeChanceCost to the next entry.
        /// </summary>
        void RecvBuyAddtionalChallengeChance(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskBuyAdditionalChallengeChance, TaskBuyAdditionalChallengeChance.Result>(t);
            if (result == null) return;

            Bean<CALTAVIA.ItemMan>.Instance.SynGCostOrBonusResultData(result.Cost);
            this.data.BoughtAddtionalChallenges += 1;

            this.OnBoughtAdditionalChallenge(EventArgs.Empty);
        }

        /// <summary>
        /// Each bonus is synced, with a null list counting as none. The claim is then recorded
        /// locally under the local role's ID and name before AcquiredPointReward is raised.
        /// </summary>
        void RecvAcquireShareOfPointReward(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskAcquireShareOfPointReward, TaskAcquireShareOfPointReward.Result>(t);
            if (result == null) return;

            int bonusCount = 0;
            if (result.Bonus != null)
            {
                bonusCount = result.Bonus.Count;
            }

            for (int i = 0; i < bonusCount; ++i)
            {
                Bean<CALTAVIA.ItemMan>.Instance.SynGCostOrBonusResultData(result.Bonus[i]);
            }

            this.data.MarkPointRewardAcquired(
                  result.ChapterId
                , result.StageIndex
                , result.RewardOrdinal
                , result.Variation
                , Bean<CALTAVIA.RoleMan>.Instance.RoleId
                , Bean<CALTAVIA.RoleMan>.Instance.GetRole().name);

            this.OnAcquiredPointReward(new FactionRoutineDungeonAcquiredRewardEventArgs
            {
                ChapterId   = result.ChapterId,
                StageIndex  = result.StageIndex,
                Ordinal     = result.RewardOrdinal,
                Variation   = result.Variation
            });
        }

        /// <summary>
        /// The event's Bonuses come from the chapter configuration, not from the reply, and stay
        /// null when the chapter lookup returns null.
        /// </summary>
        void RecvAcquireFirstTimeClearReward(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskFactionRoutineDungeonFirstClearRewardGet, TaskFactionRoutineDungeonFirstClearRewardGet.Result>(t);
            if (result == null) return;

            int bonusCount = 0;
            ConfBonus[] bonuses = null;
            DataFactionRoutineDungeonChapter chapter = null;

            if (result.Rewards != null)
            {
                bonusCount = result.Rewards.Count;
            }

            for (int i = 0; i < bonusCount; ++i)
            {
                Bean<CALTAVIA.ItemMan>.Instance.SynGCostOrBonusResultData(result.Rewards[i]);
            }

            this.data.MarkChapterRewardAcquired(result.ChpaterId);

            // 如果新获得的奖励在这里面查不到，那就代表已经过了赛季
            chapter = this.data.GetChapter(result.ChpaterId);
            if (chapter != null)
            {
                bonuses = chapter.FirstTimeClearBonuses;
            }

            this.OnAcquiredFirstTimeClearReward(new FactionRoutineDungeonAcquiredRewardEventArgs
            {
                ChapterId = result.ChpaterId,
                Bonuses = bonuses
            });
        }

        void RecvFetchFactionRankings(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskFactionRoutineDungeonChapterRanking, TaskFactionRoutineDungeonChapterRanking.Result>(t);
            if (result == null) return;

            this.OnFetchedFactionRankings(new FactionRoutineDungeonRankingEventArgs
            {
                MyRanking = result.MyRanking,
                Rankings = result.Rankings
            });
        }

        void RecvFetchMemberRankings(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskFactionRoutineDungeonPointRanking, TaskFactionRoutineDungeonPointRanking.Result>(t);
            if (result == null) return;

            this.OnFetchedMemberRankings(new FactionRoutineDungeonRankingEventArgs
            {
                MyRanking = result.MyRanking,
                Rankings = result.Rankings
            });
        }

        void RecvSetResetMethod(NetworkTask t)
        {
            var result = NetCommitTaskTools.Recv<TaskFactionRoutineDungeonResetMethodSet, TaskFactionRoutineDungeonResetMethodSet.Result>(t);
            if (result == null) return;

            // The value confirmed in the reply is stored, not the one that was requested.
            this.data.ResetToLastChapter = result.ResetToPreviousChapter;

            this.OnFinishedSetResetMethod(EventArgs.Empty);
        }

        /// <summary>
        /// Stores the starting chapter and reset mode, then sets the current and most advanced
        /// chapters before raising SetChapter.
        /// </summary>
        void OnUpdateChapters(object sender, FactionRoutineDungeonChapterEventArgs e)
        {
            if (e == null) return;

            this.data.StartingChapterId = e.StartingChapterId;
            this.data.ResetToLastChapter = e.ResetToLastChapter;
            this.data.SetChapterProgress(
                  e.CurrentChapterId
                , e.MostAdvancedChapterId);

            this.OnSetChapter(EventArgs.Empty);
        }

        void OnUpdateDungeons(object sender, FactionRoutineDungeonProgressEventArgs e)
        {
            if (e == null) return;

            this.data.UpdateDungeons(e.Dungeons);
            this.OnDungeonProgress(EventArgs.Empty);
        }

        void OnUpdateRewards(object sender, FactionRoutineDungeonRewardsEventArgs e)
        {
            if (e == null) return;

            this.data.UpdateRewards(e.RewardStatus);
            this.OnUpdateRewards(EventArgs.Empty);
        }

        void OnJoinedUpdateFinish(object sender, EventArgs e)
        {
            this.joinedUpdateFinished = true;
            this.OnJoinedUpdateFinish(e);
        }

        void OnChapterFinish(object sender, EventArgs e)
        {
            this.OnChapterFinish(EventArgs.Empty);
        }

        /// <summary>
        /// Buffers the three results sent after joining; Ready requires all three to be set.
        /// </summary>
        class JoinedFrdUpdateEvents
        {
            public bool Ready
            {
                get
                {
                    return this.ChapterEventArgs != null
                        && this.ProgressEventArgs != null
                        && this.RewardsEventArgs != null;
                }
            }

            public FactionRoutineDungeonChapterEventArgs ChapterEventArgs { get; set; }

            public FactionRoutineDungeonProgressEventArgs ProgressEventArgs { get; set; }

            public FactionRoutineDungeonRewardsEventArgs RewardsEventArgs { get; set; }

            /// <summary>
            /// Applies chapters, then dungeons, then rewards, then marks the joined update
            /// finished, and finally clears the buffer so the next DoUpdate waits for a fresh set.
            /// </summary>
            public void DoUpdate(FactionRoutineDungeonMan man)
            {
                if (false == this.Ready) return;

                man.OnUpdateChapters(man, this.ChapterEventArgs);
                man.OnUpdateDungeons(man, this.ProgressEventArgs);
                man.OnUpdateRewards(man, this.RewardsEventArgs);
                man.OnJoinedUpdateFinish(this, EventArgs.Empty);

                this.Clear();
            }

            public void Clear()
            {
                this.ChapterEventArgs = null;
                this.ProgressEventArgs = null;
                this.RewardsEventArgs = null;
            }
        }
    }
}
