/*
 * Tracks the player's dungeon progress on the client and drives the enter and exit flow of
 * battles. Per-dungeon status records clear count, today's tries, today's resets and a star
 * bitmask. They live in the shared run data taken in OnInit. Chapter and chapter-type star and
 * clear totals are derived from them and cached. Config-driven queries decide what is shown,
 * unlocked or next in the chapter sequence. Entering and leaving goes through network tasks or
 * per-type proxies, then DoCommonDungeonEnter, DoDungeonRewardGet and DoCommonDungeonOver, which
 * fire the public events. Login loads the status and registers a day-change reset; logout and
 * config reload drop the caches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LANRAREL.Realm;
using UnityEngine;


namespace CALTAVIA {

    public class DungeonMan : Bean<DungeonMan> {
        
        /// <summary>
        /// When true, entering any non-coop dungeon raises DEBUG_OnDungeonEnter instead of
        /// OnDungeonEnter, so normal battle listeners never start.
        /// </summary>
        public bool DEBUG_Finish_Dungeon_At_Once = false;


        /// <summary>
        /// 副本进入的时候的回调
        /// </summary>
        public FFAction<int, DataDungeon> OnDungeonEnter;
        /// <summary>
        /// 调试的消息回调，不应该被其他系统监听，因为在调试模式下，不需要知道战斗的过程
        /// </summary>
        public FFAction<int, DataDungeon> DEBUG_OnDungeonEnter;


        /// <summary>
        /// 副本成功或失败结束的时候的回调
        /// </summary>
        public FFAction<bool, bool> OnDungeonExit;

        /// <summary>
        /// 副本章节宝箱状态发生变化的时候的回调
        /// </summary>
        public FFAction OnDungeonChapterAwardStatusChanged;

        /// <summary>
        /// 重置副本后的消息回调
        /// </summary>
        public FFAction<int> OnDungeonStatusChanged;

        /// <summary>
        /// 任务组队副本通关奖励获取状态改变
        /// </summary>
        public FFAction OnTeamDungeonFirstAwardChanged;
        
        
        /// <summary>
        /// Shared run data taken from the DataRun singleton in OnInit; every method that reads
        /// status or caches needs OnInit to have run first.
        /// </summary>
        private DataDungeonsRun data;


        /// <summary>
        /// 进入龙晶探险副本的名调回调
        /// </summary>
        public FFAction OnCrystalExploreDungeonEnter;

        /// <summary>
        /// Raised with the dungeon id after a fetched list of recent all-star clears has been
        /// stored on that dungeon's status.
        /// </summary>
        public FFAction<int> OnRecentDungeonAllStarRoleListGet;
	    public bool needDisableFightWinUINextButton = false;
        /// <summary>
        /// Id of a dungeon just cleared, or -1 for none; logout puts it back to -1.
        /// </summary>
        public int  dungeonIdJustPassed = -1;

        /// <summary>
        /// Lazily filled array of every chapter config key; set to null on config reload so the
        /// next call rebuilds it.
        /// </summary>
        private int[] allDungeonChapterIds;
	    
        //查看此副本是否可以打了
        public bool CanShow(int dungeonId) {
            string desc;
            return CanShow(dungeonId, out desc);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failing one sets desc to a localized reason. A
        /// finished dungeon is always showable, even without config. Otherwise it needs its config,
        /// its predecessor finished, the role level reached, and its chapter openable. A dungeon
        /// that belongs to no chapter skips the chapter test.
        /// </summary>
        public bool CanShow(int dungeonId, out string desc) {
            desc = string.Empty;
            if (this.IsFinished(dungeonId))
            {
                return true;
            }

            var conf = Config.Get<ConfDungeon>(dungeonId, warn: true);
            if (conf == null)
            {
                desc = Locale.L("ui.dungeon.conf.null");
                return false;
            }

            //看前置副本是否已经完成
            if (conf.pre_dungeon_id > 0 && !this.IsFinished(conf.pre_dungeon_id))
            {
                desc = Locale.L("ui.dungeon.canfight.predungeon");
                return false;
            }

            //看是否到了开启等级
            if (Bean<RoleMan>.Instance.GetLevel()< conf.open_role_level)
            {
                desc = Locale.L("ui.dungeon.canfight.openlevel", conf.open_role_level);
                return false;
            }
            // GetDungeonChapterConf scans every chapter, so this call costs a pass over all
            // chapter configs.
            var chapterConf = this.GetDungeonChapterConf(dungeonId);
            return chapterConf == null || this.CanOpenChapter(chapterConf);
        }

        //查看此副本是否已经完成
        public bool IsFinished(int dungeonId) {
            // Finished means an entry exists and has at least one recorded clear; entries made
            // only by hero-trial tries or rank fetches keep challengeCount 0 and so do not count.
            return dungeonId > 0 && this.Contains(dungeonId) && data.status[dungeonId].challengeCount > 0;
        }

        /// <summary>
        /// A null or empty array counts as all finished with unfinishedId left at 0; otherwise the
        /// first unfinished id in array order is reported and the scan stops.
        /// </summary>
        public bool IsFinishedAll(int[] dungeonIds, out int unfinishedId) {
            unfinishedId = 0;
            if (dungeonIds != null) {
                foreach (var id in dungeonIds) {
                    if (!this.IsFinished(id)) {
                        unfinishedId = id;
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same test as the overload above without reporting which id failed.
        /// </summary>
        public bool IsFinishedAll(int[] dungeonIds) {
            if (dungeonIds != null) {
                foreach (var id in dungeonIds) {
                    if (!this.IsFinished(id)) {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Total recorded clears of the dungeon, 0 when it has no entry; chapter and daily clear
        /// totals sum these values.
        /// </summary>
        public int GetFinishedCount(int dungeonId) {
            if (this.Contains(dungeonId)) {
                return data.status[dungeonId].challengeCount;
            }
            return 0;
        }

        /// <summary>
        /// 重置副本次数使用了
        /// </summary>
        /// <returns></returns>
        public int GetMaxResetCount() {
            // The number of configured reset cost steps. GetLeftResetCount does not use it; it
            // reads the VIP privilege instead.
            return Config.dungeonconst.reset_dungeon_costs.Length;
        }

        /// <summary>
        /// 今天已经重置的次数
        /// </summary>
        /// <param name="dungeonId"></param>
        /// <returns></returns>
        public int GetTodayResetCount(int dungeonId) {
            // A dungeon with no entry has never been reset today.
            if (!this.Contains(dungeonId)) {
                return 0;
            }

            return data.status[dungeonId].todayPurchased;
        }

        /// <summary>
        /// 该副本剩余能够重置的次数
        /// </summary>
        /// <param name="dungeonId"></param>
        /// <returns></returns>
        public int GetLeftResetCount(int dungeonId) {
            // Remaining resets are the VIP privilege value minus today's resets, for example
            // privilege 3 with 1 reset done gives 2. A negative result is logged and clamped to 0.
            var maxInVip = Bean<VIPMan>.Instance.GetPrivilegeValue(ConfVIP.PrivilegeType.DUNGEON_EXTRA_RESET_COUNT);
            var leftInVip = maxInVip - this.GetTodayResetCount(dungeonId);
            if (leftInVip < 0) {
                LogMan.Warning("副本重置次数有误：{0}", dungeonId);
                leftInVip = 0;
            }
            return leftInVip;
        }

        /// <summary>
        /// A null config fails and a null condition list passes. Each condition is tested in order
        /// and the first failure fills desc with a localized prompt carrying the required value.
        /// </summary>
        public bool CheckDungeonCleanoutCondition(ConfDungeon conf, out string desc) {
            desc = string.Empty;
            if (conf == null) return false;
            if (conf.cleanout_conditions == null) return true;

            foreach (var cond in conf.cleanout_conditions) {
                switch (cond.contition_type) {
                    case CleanoutConditionType.RoleLevel: {
                            // The comparison is strict, so a role level equal to
                            // greater_than_value passes.
                            if (Bean<RoleMan>.Instance.GetLevel() < cond.greater_than_value) {
                                desc = Locale.L("ui_trial_cleanout_bountymission_prompt", cond.greater_than_value);
                                return false;
                            }
                        }
                        break;
                    case CleanoutConditionType.StarLevel: {
                            // Stars are counted from the stored bitmask of this dungeon, so a
                            // dungeon never played has 0 stars.
                            if (GetStarCount(conf.id) < cond.greater_than_value) {
                                desc = Locale.L("ui_trial_cleanout_dungeon_prompt", cond.greater_than_value);
                                return false;
                            }
                        }
                        break;
                    case CleanoutConditionType.VipLevel: {
                        }
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Looks the config up by id without a warning and defers to the overload above; an unknown
        /// id yields false with an empty desc.
        /// </summary>
        public bool CheckDungeonCleanoutCondition(int dungeonId, out string desc) {
            var conf = Config.Get<ConfDungeon>(dungeonId);
            return this.CheckDungeonCleanoutCondition(conf, out desc);
        }

        /// <summary>
        /// Variant without a reason text: here only a role level below greater_than_value makes the
        /// result false, and a null array passes.
        /// </summary>
        public bool CheckCleanoutContitionsSatisfied(ConfCleanoutCondition[] conditions) {
            if (conditions == null) return true;

            for (int i = 0; i < conditions.Length; ++i) {
                switch (conditions[i].contition_type) {
                    case CleanoutConditionType.RoleLevel: {
                            if (Bean<RoleMan>.Instance.GetLevel() < conditions[i].greater_than_value) {
                                return false;
                            }
                        }
                        break;
                    case CleanoutConditionType.StarLevel: {
                        }
                        break;
                    case CleanoutConditionType.VipLevel: {
                        }
                        break;
                }
            }

            return true;
        }

        /// <summary>
        /// 获取副本状态表示
        /// </summary>
        public int GetStar(int dungeonId) {
            // Raw star bitmask as stored, not the number of stars; use GetStarCount for the count.
            return this.Contains(dungeonId) ? data.status[dungeonId].star : 0;
        }

        /// <summary>
        /// 获取星星数量
        /// </summary>
        public int GetStarCount(int dungeonId) {
            // Number of stars earned, 0 when the dungeon has no entry.
            return this.Contains(dungeonId) ? this.CalcStarCount(data.status[dungeonId].star) : 0;
        }

        /// <summary>
        /// 计算星级数量
        /// </summary>
        public int CalcStarCount(int star) {
            // The star value is a three-bit mask, one bit per star condition, and the result is
            // the number of set bits: 5 (binary 101) gives 2, 7 gives 3.
            switch (star) {
                case 0:
                    return 0;
                case 1:
                case 2:
                case 4:
                    return 1;
                case 3:
                case 5:
                case 6:
                    return 2;
                case 7:
                    return 3;
                default:
                    // Values above 7 keep only the low three bits, so 13 becomes 5 and counts 2
                    // stars.
                    return this.CalcStarCount(star % 8);
            }
        }

        /// <summary>
        /// Replaces the whole entry, as when the server returns it after a reset purchase. Unlike
        /// RefreshStatus it does not recompute the cached chapter and type totals before raising
        /// OnDungeonStatusChanged.
        /// </summary>
        public void SetStatus(int id, DataDungeonStatus argStatus) {
            data.status[id] = argStatus;
            if (OnDungeonStatusChanged != null) OnDungeonStatusChanged(id);
        }

        /// <summary>
        /// Records one hero-trial try: an existing entry gets one more try today, and a missing one
        /// is created with one try and no clears or stars. No event is raised.
        /// </summary>
        public void RefreshHeroTrialStatue(int id)
        {
            if (data.status.ContainsKey(id))
            {
                // Entries are objects held by the dictionary, so raising todayCount on the fetched
                // entry updates the stored one.
                var dungeonStatus = data.status[id];
                dungeonStatus.todayCount += 1;
            }
            else
            {
                data.status[id] = new DataDungeonStatus()
                {
                    challengeCount = 0,
                    star = 0,
                    todayCount = 1,
                    todayPurchased = 0
                };
            }
        }

        /// <summary>
        /// Refreshes a dungeon after a run whose result carries no star mask. A hero trial run only
        /// adds to today's tries; a cleanout of any other dungeon counts as one clear and keeps
        /// the stars it has.
        /// </summary>
        public void RefreshStatus(int id, DungeonPlayType type, DungeonStatus status, bool finished, bool cleanRanks) {
            // Hero trial runs only add to today's tries and leave clears and stars alone.
            if (type == DungeonPlayType.HeroTrial) {
                RefreshHeroTrialStatue(id);
                return;
            }
            // Star mask 0 never beats the stored stars, so an existing entry keeps its stars. A
            // new entry starts with none.
            RefreshStatus(id, status == DungeonStatus.Cleanout ? 1 : 0, 0, finished, cleanRanks);
        }

        //刷新此副本的挑战次数
        public void RefreshStatus(int id, int count, int star = 1, bool finished = true, bool cleanRanks = false) {
            if (data.status == null) {
                LogMan.Error("data.status为null");
                return;
            }

            // The entry must be updated before the totals below are recomputed, since those read
            // the status dictionary.
            if (data.status.ContainsKey(id)) {
                var status = data.status[id];
                // The stored mask is replaced only when the new one has more set bits. With stored
                // 3 (two stars) and new 4 (one star), 3 is kept. With stored 1 and new 6, 6
                // replaces it.
                if (CalcStarCount(star) > CalcStarCount(data.status[id].star)) {
                    status.star = star;
                }
                // Counts add up, for example 2 earlier clears plus count 1 gives 3.
                status.challengeCount = count + data.status[id].challengeCount;
                status.todayCount = count + data.status[id].todayCount;
                // Dropping the stored ranks lets a later CommitRecentDungeonAllStarRoleListGet
                // fill them anew.
                if (cleanRanks) status.ranks = null;
            }
            else {
                // A first record sets clears and today's tries to count and takes the star mask as
                // given, whatever its star count.
                data.status[id] = new DataDungeonStatus {
                    challengeCount = count,
                    star = star,
                    todayCount = count,
                    todayPurchased = 0
                };
            }

            var dungeonConf = Config.Get<ConfDungeon>(id, warn: true);
            if (null != dungeonConf) {
                // Only standard dungeons belong to chapters, so only they refresh chapter star and
                // clear caches and the per-type totals.
                if (dungeonConf.playType == DungeonPlayType.Standard) {
                    var chapterConf = GetDungeonChapterConf(id);
                    if (null != chapterConf) {
                        // These two chapter caches are written first because the per-type totals
                        // below read them through GetDungeonChapterStar and
                        // GetDungeonChapterFinishCount.
                        data.cachedChapterStarDict[chapterConf.id] = CalDungeonChapterStar(chapterConf.id);
                        data.cachedChapterFinishCountDict[chapterConf.id] = CalDungeonChapterFinishCount(chapterConf.id);
                        //累计章节状况
                        if (chapterConf.type == DungeonChaptersType.DUNGEONCHAPTERS_NORMAL) {
                            data.accumulativeNormalFinishCount = CalAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL);
                            data.accumulativeNormalFinishStar = CalAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL);
                        }
                        else if (chapterConf.type == DungeonChaptersType.DUNGEONCHAPTERS_HARD) {
                            data.accumulativeHardFinishCount = CalAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
                            data.accumulativeHardFinishStar = CalAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_HARD);
                        }
                        else if (chapterConf.type == DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE) {
                            data.accumulativeNightmareFinishCount = CalAccumulativeFinishCountWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
                            data.accumulativeNightmareFinishStar = CalAccumulativeStarWithChapterType(DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE);
                        }
                    }
                }
                else if (dungeonConf.playType == DungeonPlayType.DailyDungeon) {
                    // Daily dungeons have their own totals, summed over every daily dungeon
                    // config.
                    data.accumulativeDailyFinishCount = CalAccumulativeDailyDungeonsFinishCount();
                    data.accumulativeDailyFinishStar = CalAccumulativeDailyDungeonsStar();
                }
            }
            if (OnDungeonStatusChanged != null) OnDungeonStatusChanged(id);
        }

        private void SetRecentDungeonAllStarRoleList(int dungeonId, List<DataPassDungeonRole> ranks)
        {
            // Creates an empty entry with no clears when needed, so storing ranks alone does not
            // make the dungeon count as finished.
            if (!data.status.ContainsKey(dungeonId))
            {
                data.status.Add(dungeonId, new DataDungeonStatus()
                {
                    challengeCount = 0,
                    star = 0,
                    todayCount = 0,
                    todayPurchased = 0
                });
            }
               // Entries are objects, so setting ranks through the indexer updates the stored
               // entry.
               data.status[dungeonId].ranks = ranks;
                
             

               if (OnRecentDungeonAllStarRoleListGet != null)
               {
                   OnRecentDungeonAllStarRoleListGet(dungeonId);
               }
        }


        //是否已经挑战过此副本
        public bool Contains(int dungeonId) {
            // Answers false while the status dictionary is null, for example before login data has
            // arrived.
            var dic = data.status;
            if (dic != null) {
                return dic.ContainsKey(dungeonId);
            }
            return false;
        }

        ///<summary>
        ///今日挑战此副本的次数
        /// <param name="dungeonId"></param>
        public int GetTotayChallengeCount(int dungeonId) {
            // Today's tries, reset to 0 for every entry by CommitRefreshDataStatus when the day
            // changes.
            if (this.Contains(dungeonId)) {
                return data.status[dungeonId].todayCount;
            }
            return 0;
        }
        
        ///<summary>
        ///获取当前章节类型累计完成副本数
        /// <param name="chapterType"></param>
        public int GetAccumulativeFinishCountWithChapterType(DungeonChaptersType chapterType) {
            // Returns the total stored in the run data, which RefreshStatus rewrites after each
            // standard dungeon update. Chapter types other than the three listed give 0.
            if (chapterType == DungeonChaptersType.DUNGEONCHAPTERS_NORMAL)
                return data.accumulativeNormalFinishCount;
            else if (chapterType == DungeonChaptersType.DUNGEONCHAPTERS_HARD)
                return data.accumulativeHardFinishCount;
            else if (chapterType == DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE)
                return data.accumulativeNightmareFinishCount;

            return 0;
        }

        ///<summary>
        ///计算当前章节类型累计完成副本数
        /// <param name="chapterType"></param>
        public int CalAccumulativeFinishCountWithChapterType(DungeonChaptersType chapterType) {
            // Sums the cached clear count of each chapter of the type. Clears are counted, not
            // dungeons, so a dungeon cleared three times adds 3.
            int accumulativeFinishCounter = 0;
            int[] chapterTypeIds = this.GetDungeonChapterIds(chapterType);
            if (null != chapterTypeIds) {
                var minChapterTypeIdsLengt = chapterTypeIds.Length;
                for (int i = 0; i < minChapterTypeIdsLengt; ++i) {
                    accumulativeFinishCounter += this.GetDungeonChapterFinishCount(chapterTypeIds[i]);
                }
            }
            return accumulativeFinishCounter;
        }

        /// <summary>
        /// 获取副本章完成副本数
        /// </summary>
        /// <param name="dungeonChapterId"></param>
        public int GetDungeonChapterFinishCount(int dungeonChapterId) {
            // Fills the cache on first use; RefreshStatus rewrites the entry of a chapter whose
            // dungeon changed.
            if (!data.cachedChapterFinishCountDict.ContainsKey(dungeonChapterId)) 
                data.cachedChapterFinishCountDict[dungeonChapterId] = CalDungeonChapterFinishCount(dungeonChapterId);
            return data.cachedChapterFinishCountDict[dungeonChapterId];
        }

        /// <summary>
        /// 计算副本章完成副本数
        /// </summary>
        /// <param name="dungeonChapterId"></param>
        private int CalDungeonChapterFinishCount(int dungeonChapterId) {
            // Chapter id 0 is what GetDungeonChapterId returns for a dungeon in no chapter, so it
            // counts nothing.
            if (dungeonChapterId == 0) return 0;
            //计算章节完成副本数量
            int accumulativeFinishCounter = 0;
            var chapter = Config.Get<ConfDungeonChapter>(dungeonChapterId);
            if (chapter != null && chapter.dungeons != null) {
                foreach (var dungeonId in chapter.dungeons) {
                    accumulativeFinishCounter += this.GetFinishedCount(dungeonId);
                }
            }
            return accumulativeFinishCounter;
        }

        /// <summary>
        /// 获取累计完成副本数
        /// </summary>
        public int GetAccumulativeDailyDungeonsFinishCount() {
            // Stored total written by RefreshStatus when a daily dungeon is updated.
            return data.accumulativeDailyFinishCount;
        }

        /// <summary>
        /// 计算累计完成副本数
        /// </summary>
        private int CalAccumulativeDailyDungeonsFinishCount() {
            // Walks every daily dungeon config and adds the clears of the dungeon it points to; no
            // config dictionary gives 0.
            ObjectDictionary<int, ConfDailyDungeon> confDic = Config.ReadFullDict<ConfDailyDungeon>();
            if (confDic == null) return 0;

            int accumulativeFinishCounter = 0;
            using (var etDaily = confDic.Values.GetEnumerator()) {
                while (etDaily.MoveNext()) {
                    accumulativeFinishCounter += this.GetFinishedCount(etDaily.Current.dungeon_id);
                }
            }            
            return accumulativeFinishCounter;
        }
               
        /// <summary>
        /// 获取当前章节类型累计获得星数
        /// </summary>
        public int GetAccumulativeStarWithChapterType(DungeonChaptersType chapterType) {
            // Stored star total for the chapter type, rewritten by RefreshStatus; other types give
            // 0.
            if (chapterType == DungeonChaptersType.DUNGEONCHAPTERS_NORMAL)
                return data.accumulativeNormalFinishStar;
            else if (chapterType == DungeonChaptersType.DUNGEONCHAPTERS_HARD)
                return data.accumulativeHardFinishStar;
            else if (chapterType == DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE)
                return data.accumulativeNightmareFinishStar;
            return 0;
        }

        /// <summary>
        /// 计算当前章节类型累计获得星数
        /// </summary>
        /// <param name="chapterType"></param>
        private int CalAccumulativeStarWithChapterType(DungeonChaptersType chapterType) {
            // Adds the cached star total of each chapter of the type in config order.
            int accumulativeStar = 0;
            int[] chapterTypeIds = this.GetDungeonChapterIds(chapterType);
            if (null != chapterTypeIds) {
                var minChapterTypeIdsLengt = chapterTypeIds.Length;
                for (int i = 0; i < minChapterTypeIdsLengt; ++i) {
                    accumulativeStar += this.GetDungeonChapterStar(chapterTypeIds[i]);
                }
            }
            return accumulativeStar;
        }

        /// <summary>
        /// 获取副本章节获得星数
        /// </summary>
        /// <param name="dungeonChapterId"></param>
        public int GetDungeonChapterStar(int dungeonChapterId) {
            // Lazily fills the per-chapter star cache; RefreshStatus overwrites the entry when one
            // of the chapter's dungeons changes.
            if (!data.cachedChapterStarDict.ContainsKey(dungeonChapterId)) {
                data.cachedChapterStarDict[dungeonChapterId] = CalDungeonChapterStar(dungeonChapterId);
            }            
            return data.cachedChapterStarDict[dungeonChapterId];
        }

        /// <summary>
        /// 计算副本章节获得星数
        /// </summary>
        /// <param name="dungeonChapterId"></param>
        private int CalDungeonChapterStar(int dungeonChapterId) {
            // Sums the star counts of each dungeon in the chapter; a dungeon with no entry adds 0.
            if (dungeonChapterId == 0) return 0;
            //计算章节完成副本星星数量
            int accumulativeStarCounter = 0;
            var chapter = Config.Get<ConfDungeonChapter>(dungeonChapterId);
            if (chapter != null && chapter.dungeons != null) {
                foreach (var dungeonId in chapter.dungeons) {
                    accumulativeStarCounter += this.GetStarCount(dungeonId);
                }
            }
            return accumulativeStarCounter;
        }

        /// <summary>
        /// 获取副本累计获得星数
        /// </summary>
        public int GetAccumulativeDailyDungeonsStar() {
            return data.accumulativeDailyFinishStar;            
        }

        /// <summary>
        /// 计算副本累计获得星数
        /// </summary>
        private int CalAccumulativeDailyDungeonsStar() {
            // Same walk as the daily clear total, adding the star count of each daily dungeon
            // instead.
            ObjectDictionary<int, ConfDailyDungeon> confDic = Config.ReadFullDict<ConfDailyDungeon>();
            if (confDic == null) return 0;

            int accumulativeStarCounter = 0;
            using (var etDaily = confDic.Values.GetEnumerator()) {
                while (etDaily.MoveNext()) {
                    accumulativeStarCounter += this.GetStarCount(etDaily.Current.dungeon_id);
                }
            }
            return accumulativeStarCounter;
        }

        /// <summary>
        /// Scans the chapter award history list for this chapter id and checks whether index, the
        /// position in the chapter's star_awards array, is in its obtained record. No history means
        /// nothing claimed.
        /// </summary>
        public bool GetDungeonChapterAwardHasObtained(int chapterId, int index) {
            var lis = data.dungeonChapterHistories;
            if (lis != null) {
                int i = 0;
                int lisCount = lis.Count;
                for (; i < lisCount; ++i) {
                    var dungeonChapterHistory = lis[i];
                    if (dungeonChapterHistory != null && dungeonChapterHistory.dungeonChapterId == chapterId && dungeonChapterHistory.obtained_record.Contains(index))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Open means some award whose star threshold is reached is still unclaimed. Close means
        /// none is open but some threshold is not reached yet. Empty means all are reached and
        /// claimed. A chapter with no awards is Empty; an unknown chapter is Close.
        /// </summary>
        public AwardStatus GetChapterAwardStatus(int chapterId) {
            var chapter = Config.Get<ConfDungeonChapter>(chapterId);
            if (chapter == null) {
                return AwardStatus.Close;
            }

            int star = this.GetDungeonChapterStar(chapterId);
            int count = 0;
            for (int i = 0; i < chapter.star_awards.Length; ++i) {
                var item = chapter.star_awards[i];
                // Example: 10 stars with thresholds 5, 10 and 15 and awards 0 and 1 claimed.
                // Awards 0 and 1 are skipped, award 2 is unreached and counted, so the chapter is
                // Close.
                if (star >= item.star_condition) {
                    if (!GetDungeonChapterAwardHasObtained(chapterId, i)) {
                        return AwardStatus.Open;
                    }
                } else {
                    ++count;
                }
            }

            return (count > 0) ? AwardStatus.Close : AwardStatus.Empty;
        }

        public int[] GetDungeonChapterIds() {
            // Built once from the keys of the chapter config dictionary and kept until a config
            // reload clears it.
            if (allDungeonChapterIds == null) {
                var dic = Config.ReadFullDict<ConfDungeonChapter>();
                allDungeonChapterIds = dic.Keys.ToArray();
            }
            return allDungeonChapterIds;
        }

        /// <summary>
        /// 通过章节类型获取章节id列表
        /// </summary>
        /// <param name="type">章节类型(0:普通，1:精英</param>
        /// <returns></returns>
        public int[] GetDungeonChapterIds(DungeonChaptersType type) {
            // Filtered per chapter type and cached under the numeric type value. The order follows
            // the config dictionary's enumeration, and the previous, next and newest chapter
            // lookups all rely on that order.
            int key = (int)type;
            if (!dungeonChapterIdDict.ContainsKey(key)) {
                var swapDic = Config.ReadFullDict<ConfDungeonChapter>();

                // The pooled list is released when the block ends, so its contents are copied out
                // with ToArray before that.
                using (var tempList = TempList<int>.Alloc()) {
                    foreach (ConfDungeonChapter info in swapDic.Values) {
                        if (info.type != type)
                            continue;
                        tempList.Add(info.id);
                    }
                    dungeonChapterIdDict[key] = tempList.ToArray();
                }
            }

            return dungeonChapterIdDict[key];
        }

        public int GetDungeonIndex(int chapterId, int dungeonId) {
            // An unknown chapter gives -1; otherwise the position of the dungeon in the chapter's
            // dungeon list.
            var chapter = Config.Get<ConfDungeonChapter>(chapterId);
            if (chapter == null) return -1;
            return chapter.dungeons.IndexOfEx(dungeonId);
        }
        
        /// <summary>
        /// A chapter counts as having played its intro animation when the local save lists it, or
        /// when its first dungeon is already finished. Progress made before the list existed counts
        /// too. With no settings or local save it answers false.
        /// </summary>
        public bool CheckChapterAnimPlayed(int chapterId) {
            if ( Bean<SettingsMan>.Instance == null ) return false;
            
            var saveLocal = Bean<SettingsMan>.Instance.dataSaveLocal;
            if (saveLocal == null) return false;
            
            List<int> chapters = saveLocal.anim_played_chapters;
            if (chapters != null && chapters.Contains(chapterId))
                return true;
            
            var chapter = Config.Get<ConfDungeonChapter>(chapterId);
            if (chapter == null || chapter.dungeons == null || chapter.dungeons.Length == 0)
                return false;
            
            return IsFinished(chapter.dungeons[0]);
        }
        
        /// <summary>
        /// Records the chapter in the local save once, creating the list when missing, and writes
        /// the save out. It does nothing when settings are not ready.
        /// </summary>
        public void OnChapterAnimPlayed(int chapterId) {
            if ( Bean<SettingsMan>.Instance == null ) return;
            
            var saveLocal = Bean<SettingsMan>.Instance.dataSaveLocal;
            if (saveLocal == null) return;
            
            List<int> chapters = saveLocal.anim_played_chapters;
            if (chapters == null) {
                chapters = new List<int>();
                saveLocal.anim_played_chapters = chapters;
            }
            
            if (!chapters.Contains(chapterId))
                chapters.Add(chapterId);
            
            Bean<SettingsMan>.Instance.SaveLocal();
        }
        
        /// <summary>
        /// Looks up the chapter config; an unknown id cannot be opened.
        /// </summary>
        public bool CanOpenChapter(int chapterId) {
            var conf = Config.Get<ConfDungeonChapter>(chapterId);
            return CanOpenChapter(conf);
        }

        /// <summary>
        /// A chapter opens when all its prerequisite dungeons are finished (a null list means none)
        /// and the role level is at least require_level.
        /// </summary>
        public bool CanOpenChapter(ConfDungeonChapter conf) {
            if (conf == null) return false;
            if (!IsFinishedAll(conf.pre_dungeon_ids))
                return false;

            return Bean<RoleMan>.Instance.GetLevel() >= conf.require_level;
        }

        public DungeonChaptersType GetDungeonChapterType(int dungeonChapterId) {
            // A missing chapter config is logged and treated as a normal chapter.
            var conf = Config.Get<ConfDungeonChapter>(dungeonChapterId, warn: true);
            if (conf != null) {
                return conf.type;
            }

            return DungeonChaptersType.DUNGEONCHAPTERS_NORMAL;
        }

        /// <summary>
        /// 是否普通副本的章节
        /// </summary>
        public bool IsNormalDungeon(int dungeonId) {
            // Finds the chapter by scanning all chapters; a dungeon found in no chapter has no
            // config here and gives false.
            var chapterId = GetDungeonChapterId(dungeonId);
            var conf = Config.Get<ConfDungeonChapter>(chapterId, warn: true);
            return conf != null && conf.type == DungeonChaptersType.DUNGEONCHAPTERS_NORMAL;
        }

        /// <summary>
        /// 是否精英副本的章节
        /// </summary>
        public bool IsHardDungeon(int dungeonId) {
            // Same chapter scan as IsNormalDungeon, testing for the hard type.
            var chapterId = GetDungeonChapterId(dungeonId);
            var conf = Config.Get<ConfDungeonChapter>(chapterId, warn: true);
            return conf != null && conf.type == DungeonChaptersType.DUNGEONCHAPTERS_HARD;
        }

        /// <summary>
        /// 是否噩梦副本
        /// </summary>
        public bool IsNightmareDungeon(int dungeonId) {
            // Same chapter scan, testing for the nightmare type.
            var chapterId = GetDungeonChapterId(dungeonId);
            var conf = Config.Get<ConfDungeonChapter>(chapterId, warn: true);
            return conf != null && conf.type == DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE;
        }


        /// <summary>
        /// Each of the three chapter types is first gated by its own module unlock. An unlocked
        /// type is open only if the first chapter of that type in config order can be opened. A
        /// type with no chapters is closed.
        /// </summary>
        public bool GetChapterTypeIsOpen(DungeonChaptersType type) {
            if (type == DungeonChaptersType.DUNGEONCHAPTERS_NORMAL
                && !ModuleMan.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_DUNGEON)) {
                return false;
            }

            if (type == DungeonChaptersType.DUNGEONCHAPTERS_HARD
                && !ModuleMan.Instance.IsModuleUnlocked(ModuleName.MODULE_HARD_DUNGEON)) {
                return false;
            }

            if (type == DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE
                && !ModuleMan.Instance.IsModuleUnlocked(ModuleName.MODULE_NIGHTMARE_DUNGEON)) {
                return false;
            }           

            int[] chapterIds = GetDungeonChapterIds(type);
            if (chapterIds != null && chapterIds.Length > 0) {
                //开启章节与第一章节开启条件相关
                int chapter1Id = chapterIds[0];
                return CanOpenChapter(chapter1Id);
            }
            else
                return false;
        }

        /// <summary>
        /// Chapter id arrays per chapter type, keyed by the numeric type; cleared on config reload.
        /// </summary>
        private readonly Dictionary<int, int[]> dungeonChapterIdDict = new Dictionary<int, int[]>();

        /// <summary>
        /// 最后一个开启的章节（包括刚好开启的下一个章节）
        /// </summary>
        private readonly Dictionary<DungeonChaptersType, int> lastOpenedDungeonChapterDict = new Dictionary<DungeonChaptersType, int>();

        /// <summary>
        /// Walks the chapters of the type from last to first and returns the latest chapter that
        /// can be opened and has at least one showable dungeon, caching the answer. -1 in the cache
        /// means not computed yet, and only the three chapter types are seeded with it.
        /// </summary>
        public int GetLastOpenedChapterId(DungeonChaptersType type) {
            if (lastOpenedDungeonChapterDict[type] == -1) {
                var chapterIds = GetDungeonChapterIds(type);
                var index = chapterIds.Length - 1;
                while (index > -1) {
                    var chapterId = chapterIds[index];
                    var chapterConf = Config.Get<ConfDungeonChapter>(chapterId);

                    // A chapter id with no config ends the search early, leaving the fallback
                    // below to pick a chapter.
                    if (chapterConf == null) {
                        break;
                    }

                    if (!CanOpenChapter(chapterConf)) {
                        index--;
                        continue;
                    }

                    foreach (var dungeonId in chapterConf.dungeons) {
                        if (this.CanShow(dungeonId)) {
                            lastOpenedDungeonChapterDict[type] = chapterId;
                            return lastOpenedDungeonChapterDict[type];
                        }
                    }

                    index--;
                }

                //清档号一开始没章节可玩，需要补充一个。GM号打完了所有章节该流程应该不执行了
                if (chapterIds.Length != 0) {
                    lastOpenedDungeonChapterDict[type] = chapterIds[0];
                    LogMan.Warning("如果没有使用GM指令，看到这条提示请保留现场联系李明");
                }
            }
            return lastOpenedDungeonChapterDict[type];
        }

        /// <summary>
        /// Last chapter the player looked at, 0 meaning not chosen yet; reset on logout.
        /// </summary>
        private int lastPlayedChapterId = 0;

        /// <summary>
        /// Last dungeon the player looked at, 0 meaning not chosen yet; reset on logout.
        /// </summary>
        private int lastPlayedDungeonId = 0;

        /// <summary>
        /// Without a saved choice this defaults to the latest opened normal chapter.
        /// SaveLastOpenedChapterId can store a chapter of any type here.
        /// </summary>
        public int GetLastOpenedChapterId() {
            if (lastPlayedChapterId == 0)
                lastPlayedChapterId = GetLastOpenedChapterId(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL);

            return lastPlayedChapterId;
        }

        public int GetLastOpenedDungeonId() {
            // Defaults to the newest showable dungeon of the remembered chapter.
            if (lastPlayedDungeonId == 0) {
                var chapterId = GetLastOpenedChapterId();
                lastPlayedDungeonId = GetNewestDungeonId(chapterId);
            }

            return lastPlayedDungeonId;
        }

        /// <summary>
        /// Unknown chapters are ignored. A known one becomes both the latest-opened answer for its
        /// type and the remembered chapter.
        /// </summary>
        public void SaveLastOpenedChapterId(int chapterId) {
            var conf = Config.Get<ConfDungeonChapter>(chapterId, true);
            if (conf == null) return;
            lastOpenedDungeonChapterDict[conf.type] = chapterId;
            lastPlayedChapterId = chapterId;
        }

        public void SaveLastOpenedDungeonId(int dungeonId) {
            lastPlayedDungeonId = dungeonId;
        }

        /// <summary>
        /// Returns the last chapter of the type, in config order, that can be opened. If none can,
        /// it returns the first; with no chapters it returns 0. Unlike GetLastOpenedChapterId it is
        /// not cached and ignores whether dungeons are showable.
        /// </summary>
        public int GetNewestDungeonChapterId(DungeonChaptersType chapterType) {
            var chapterIds = GetDungeonChapterIds(chapterType);
            if (chapterIds != null && chapterIds.Length > 0) {
                for (int i = chapterIds.Length - 1; i >= 0; i--) {
                    var chapterId = chapterIds[i];
                    if (!this.CanOpenChapter(chapterId)) {
                        continue;
                    }

                    return chapterId;
                }
                return chapterIds[0];
            }

            return 0;
        }

        /// <summary>
        /// Returns the last showable dungeon of the chapter, falling back to its first dungeon, or
        /// 0 when the chapter or its list is missing.
        /// </summary>
        public int GetNewestDungeonId(int chapterId) {
            var chapter = Config.Get<ConfDungeonChapter>(chapterId);
            if (chapter == null || chapter.dungeons == null) {
                return 0;
            }

            for (int i = chapter.dungeons.Length - 1; i > -1; --i) {
                if (CanShow(chapter.dungeons[i])) return chapter.dungeons[i];
            }

            return chapter.dungeons[0];
        }

        /// <summary>
        /// Starts at the last dungeon of the newest normal chapter and steps backwards, crossing
        /// into earlier chapters, until a finished dungeon is found. chapterId follows the walk, so
        /// on success it names the chapter holding the returned dungeon. 0 means nothing in the
        /// chain is finished.
        /// </summary>
        public int GetNewestFinishedDungeon(out int chapterId) {
            chapterId = this.GetNewestDungeonChapterId(DungeonChaptersType.DUNGEONCHAPTERS_NORMAL);
            var chapter = Config.Get<ConfDungeonChapter>(chapterId);
            if (chapter == null || chapter.dungeons == null) {
                return 0;
            }

            var dungeonId = chapter.dungeons.LastOrDefaultEx();
            // GetPreDungeonId returns 0 once the first dungeon of the first chapter is passed,
            // which ends the loop.
            while (dungeonId > 0) {
                if (IsFinished(dungeonId)) return dungeonId;
                int preChapterId;
                dungeonId = GetPreDungeonId(chapterId, dungeonId, out preChapterId);
                chapterId = preChapterId;
            }

            return 0;
        }
        
        /// <summary>
        /// The candidate is the dungeon after the newest finished one, possibly the first of the
        /// next chapter. It is returned only if it is showable, not yet finished and the team
        /// passes the fight power check; otherwise 0.
        /// </summary>
        public int GetNewestCanFightDungeon() {
            int chapterId;
            var dungeonId = this.GetNewestFinishedDungeon(out chapterId);
            int nextChapterId;
            dungeonId = this.GetNextDungeonId(chapterId, dungeonId, out nextChapterId);

            if (dungeonId > 0 && CanShow(dungeonId) && !IsFinished(dungeonId)) {
                var conf = Config.Get<ConfDungeon>(dungeonId);
                if (JudgeFightPowerPVEWithoutPrompt(conf)) {
                    return dungeonId;
                }
            }
            return 0;
        }

        public int GetPreChapterId(int chapterId) {
            // Neighbour lookups work inside the chapter's own type list, so a hard chapter never
            // steps into a normal one. The first chapter has no predecessor and gives 0.
            var conf = Config.Get<ConfDungeonChapter>(chapterId);
            if (conf == null) return 0;
            var chapterIds = this.GetDungeonChapterIds(conf.type);
            var index = chapterIds.IndexOfEx(chapterId);
            if (index > 0) {
                return chapterIds[index - 1];
            }
            return 0;
        }

        /// <summary>
        /// Returns the following chapter of the same type, or 0 for the last chapter or an unknown
        /// id.
        /// </summary>
        public int GetNextChapterId(int chapterId) {
            var conf = Config.Get<ConfDungeonChapter>(chapterId);
            if (conf == null) return 0;
            var chapterIds = this.GetDungeonChapterIds(conf.type);
            var index = chapterIds.IndexOfEx(chapterId);
            if (index < chapterIds.Length - 1) {
                return chapterIds[index + 1];
            }
            return 0;
        }

        /// <summary>
        /// True when a previous dungeon exists, possibly in the previous chapter, and can be shown.
        /// </summary>
        public bool HasPreAvailableDungeon(int chapterId, int dungeonId) {
            int newChapterId;
            var preDungeonId = GetPreDungeonId(chapterId, dungeonId, out newChapterId);
            return preDungeonId > 0 && CanShow(preDungeonId);
        }

        /// <summary>
        /// True when a following dungeon exists, possibly in the next chapter, and can be shown.
        /// </summary>
        public bool HasNextAvailableDungeon(int chapterId, int dungeonId) {
            int newChapterId;
            var nextDungeonId = GetNextDungeonId(chapterId, dungeonId, out newChapterId);
            return nextDungeonId > 0 && CanShow(nextDungeonId);
        }

        /// <summary>
        /// Gives the dungeon before dungeonId. From the first dungeon of a chapter it moves to the
        /// last dungeon of the previous chapter and reports that chapter in newChapterId. Otherwise
        /// newChapterId stays chapterId, and 0 means there is no predecessor.
        /// </summary>
        public int GetPreDungeonId(int chapterId, int dungeonId, out int newChapterId) {
            newChapterId = chapterId;
            var conf = Config.Get<ConfDungeonChapter>(chapterId);
            if (conf == null) {
                return 0;
            }

            var index = conf.dungeons.IndexOfEx(dungeonId);
            if (index > 0) {
                return conf.dungeons[index - 1];
            }

            if (index == 0) {
                var preChapterId = GetPreChapterId(chapterId);
                if (preChapterId != 0) {
                    conf = Config.Get<ConfDungeonChapter>(preChapterId);
                    if (conf != null && conf.dungeons.Length != 0) {
                        newChapterId = preChapterId;
                        return conf.dungeons[conf.dungeons.Length - 1];
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Gives the dungeon after dungeonId. For chapter dungeons [101, 102, 103], 102 gives 103.
        /// 103 gives the first dungeon of the next chapter of the same type and newChapterId
        /// becomes that chapter. 0 means there is no successor.
        /// </summary>
        public int GetNextDungeonId(int chapterId, int dungeonId, out int newChapterId) {
            newChapterId = chapterId;
            var conf = Config.Get<ConfDungeonChapter>(chapterId);
            if (conf == null) {
                return 0;
            }

            var index = conf.dungeons.IndexOfEx(dungeonId);
            if (index >= 0 && index < conf.dungeons.Length - 1) {
                return conf.dungeons[index + 1];
            }
            // Any position other than the last, including a dungeon not in this chapter, gives 0
            // rather than crossing chapters.
            if (index != conf.dungeons.Length - 1) {
                //当前关卡没有通关
                return 0;
            }
            var nextChapterId = GetNextChapterId(chapterId);
            if (nextChapterId != 0) {
                conf = Config.Get<ConfDungeonChapter>(nextChapterId);
                if (conf != null && conf.dungeons.Length != 0) {
                    newChapterId = nextChapterId;
                    return conf.dungeons[0];
                }
            }

            return 0;
        }

        /// <summary>
        /// Steps back from the given dungeon's position to the first dungeon that can be shown,
        /// returning it. 0 when none can or the chapter has no dungeons.
        /// </summary>
        public int GetOpenedDungeonId(int chapterId, int dungeonId) {
            var conf = Config.Get<ConfDungeonChapter>(chapterId);
            if (conf == null) {
                return 0;
            }

            if (conf.dungeons == null || conf.dungeons.Length == 0) return 0;
            var index = conf.dungeons.IndexOfEx(dungeonId);
            for (var i = index; i >= 0; --i) {
                if (CanShow(conf.dungeons[i])) return conf.dungeons[i];
            }

            return 0;
        }

        /// <summary>
        /// Linear scan over all chapter configs, returning the first chapter whose dungeon list
        /// holds the id, or 0 when none does.
        /// </summary>
        public int GetDungeonChapterId(int dungeonId) {
            int[] chapterIds = GetDungeonChapterIds();
            for (int i = 0, iMax = chapterIds.Length; i < iMax; ++i) {
                int chapterId = chapterIds[i];
                var conf = Config.Get<ConfDungeonChapter>(chapterId);
                if (conf.dungeons.IndexOfEx(dungeonId) > -1) {
                    return chapterId;
                }
            }

            return 0;
        }

        /// <summary>
        /// Same scan as GetDungeonChapterId but returns the config itself, or null when the dungeon
        /// is in no chapter.
        /// </summary>
        public ConfDungeonChapter GetDungeonChapterConf(int dungeonId) {
            int[] chapterIds = GetDungeonChapterIds();
            for (int i = 0, iMax = chapterIds.Length; i < iMax; ++i) {
                int chapterId = chapterIds[i];
                var conf = Config.Get<ConfDungeonChapter>(chapterId);
                if (conf.dungeons.IndexOfEx(dungeonId) > -1)
                    return conf;
            }

            return null;
        }

        /// <summary>
        /// Returns the chapter's chapter_id field, the number used for display, which is distinct
        /// from its config key; an unknown chapter gives 0.
        /// </summary>
        public int GetChapterDisplayIndex(int chapterId) {
            var conf = Config.Get<ConfDungeonChapter>(chapterId);
            if (conf == null) {
                return 0;
            }

            return conf.chapter_id;
        }

        public string GetDungeonName(int dungeonId) {
            var conf = Config.Get<ConfDungeon>(dungeonId);
            if (conf != null)
                return conf.Name;

            return string.Empty;
        }

        /// <summary>
        /// Maps the play type to a localized label, empty for types not listed.
        /// </summary>
        public string GetDungeonPlayTypeName(int dungeonPlayType, int dungeonId) {
            switch ((DungeonPlayType)dungeonPlayType) {
                // Standard dungeons are split by chapter type. Anything neither normal nor hard,
                // including a dungeon in no chapter, gets the nightmare label.
                case DungeonPlayType.Standard: {
                        bool isNormal = IsNormalDungeon(dungeonId);
                        if (isNormal)
                            return Locale.L("ui.dungeon.type.Standard");

                        bool isHard = IsHardDungeon(dungeonId);
                        if (isHard)
                            return Locale.L("ui.dungeon.type.Standard.Elite");

                        return Locale.L("ui.dungeon.type.Standard.Nightmare");
                    }
                case DungeonPlayType.BountyMission:
                    return Locale.L("ui.dungeon.type.BountyMission");

                case DungeonPlayType.Arena:
                    return Locale.L("ui.dungeon.type.Arena");

                case DungeonPlayType.Tower:
                    return Locale.L("ui.dungeon.type.Tower");


                case DungeonPlayType.DailyDungeon:
                    return Locale.L("ui.dungeon.type.DailyDungeon");


                case DungeonPlayType.TreasurePlunder:
                    return Locale.L("ui.dungeon.type.TreasurePlunder");


                case DungeonPlayType.FarmUnlock:
                    return Locale.L("ui.dungeon.type.FarmUnlock");


                case DungeonPlayType.TaskDungeon:
                    return Locale.L("ui.dungeon.type.TaskDungeon");


                case DungeonPlayType.TeamCoopBattle:
                    return Locale.L("ui.dungeon.type.TeamCoopBattle");

                // Co-op boss and cross-server boss share one label.
                case DungeonPlayType.CoopBossBattle:
                case DungeonPlayType.CrossServerBoss:
                    return Locale.L("ui.dungeon.type.CoopBossBattle");


                case DungeonPlayType.CrystalTransport:
                    return Locale.L("ui.dungeon.type.CrystalTransport");
                case DungeonPlayType.HeroTrial:
                    return Locale.L("ui.dungeon.type.HeroTrial");

                case DungeonPlayType.FactionBattle:
                    return Locale.L("ui.dungeon.type.FactionBattle");

                case DungeonPlayType.Tournament:
                    return Locale.L("ui.dungeon.type.Tournament");
                case DungeonPlayType.FactionRoutineDungeon:
                    return Locale.L("ui.dungeon.type.FactionRoutineDungeon");
                case DungeonPlayType.EndlessChallenge:
                    return Locale.L("ui.dungeon.type.EndlessChallenge");
                case DungeonPlayType.EnemyInvasion:
                    return Locale.L("ui.dungeon.type.EnemyInvasion");
            }
            return string.Empty;
        }

        public void ClearDungeonStatus(int dungeonId) {
            this.data.ClearDungeonStatus(dungeonId);
        }

        /// <summary>
        /// Factory that picks the per-play-type proxy used to send enter, over and wipe requests.
        /// </summary>
        private DungeonProxyFactory proxy = Singleton<DungeonProxyFactory>.Instance;

        /// <summary>
        /// 副本数据验证管理
        /// </summary>
        private DungeonValidateManager validat = Singleton<DungeonValidateManager>.Instance;


        /// <summary>
        /// 前置进入副本流程，由于序列号校验的时机不同，副本进入的逻辑是如此复杂
        /// </summary>
        public void DoCommonDungeonEnter(DataDungeon dungeonData) {
            this.data.curDungeon = dungeonData;
            this.data.preDungeon = null;

            if (dungeonData.opponent_player != null)
            {
                if (DungeonPlayTypeUtility.IsPeakFight(dungeonData.playType))
                    Bean<TrialMan>.Instance.SetPeakPVPPlayerData(dungeonData.opponent_player, dungeonData.playType);
                else
                    Bean<TrialMan>.Instance.SetPVPPlayerData(dungeonData.opponent_player, dungeonData.playType);
            }

            var conf = Config.Get<ConfDungeon>(data.curDungeon.id);
            Global.Assert(conf != null);

            // Co-op battles always take the normal path, so the debug shortcut only applies to
            // solo play.
            if (DEBUG_Finish_Dungeon_At_Once && !DungeonPlayTypeUtility.IsCoopBattle(dungeonData.playType)) {
                if (DEBUG_OnDungeonEnter != null)
                    DEBUG_OnDungeonEnter(conf.stages[0], data.curDungeon);
            } else {
                NotifyDungeonEnter(conf.stages[0], data.curDungeon);
            }

            // Rewards of teammates from an earlier co-op run are dropped at every enter.
            data.teammateRewards.Clear();
        }

        /// <summary>
        /// 完成副本奖励获取
        /// </summary>
        /// <param name="awardList"></param>
        /// <param name="win"></param>
        public void DoDungeonRewardGet(IList<LANRAREL.Realm.GCostOrBonusResult> awardList, bool win) {
            // Rewards are split by award type before the win flag is stored, so listeners of the
            // later exit event find both ready; call this before DoCommonDungeonOver.
            ClassifyDungeonReward(awardList);
            data.preDungeonWin = win;
        }

        /// <summary>
        /// 完成副本的逻辑
        /// </summary>
        public void DoCommonDungeonOver(bool finished, bool win) {
            //委托NotifyDungeonComplete
            this.data.preDungeonWin = win;
            // The current dungeon is cleared before OnDungeonExit fires, so exit listeners no
            // longer see it as current.
            this.data.ClearCurDungeon();
            this.NotifyDungeonComplete(finished, win);
        }

        /// <summary>
        /// 通知副本进入
        /// </summary>
        public void NotifyDungeonEnter(int stageId, DataDungeon dungeon) {
            // Logs the dungeon, stage and play type, then raises OnDungeonEnter when someone
            // listens.
            LogMan.Info("DungeonEnter:{0}, Stage:{1}, Type:{2}", dungeon.id, stageId, dungeon.playType);

            if (OnDungeonEnter != null) {
                OnDungeonEnter(stageId, dungeon);
            }
        }

        /// <summary>
        /// 通知副本进入的结果
        /// </summary>
        private void NotifyDungeonComplete(bool finished, bool win) {
            // Passes finished and win straight to OnDungeonExit listeners.
            LogMan.DebugLog("战斗结束,NotifyDungeonComplete,finished:{0},win:{1}", finished, win);

            if (OnDungeonExit != null) {
                OnDungeonExit(finished, win);
            }
        }

        private void NotifyDungeonChapterAwardStatusChanged() {
            if (OnDungeonChapterAwardStatusChanged != null) {
                OnDungeonChapterAwardStatusChanged();
            }
        }

        /// <summary>
        /// 刷新今日副本的次数
        /// </summary>
        private void CommitRefreshDataStatus(int uid) {
            // The day-change timer passes its registration id; callbacks with any other id are
            // ignored. A matching one zeroes today's tries and resets for every entry.
            if (uid == refreshTimeEventUID) {
                if (data != null && data.status != null) {
                    var vals = data.status.Values.GetEnumerator();
                    while (vals.MoveNext()) {
                        var item = vals.Current;
                        if (item != null) {
                            item.todayCount = 0;
                            item.todayPurchased = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends a chapter star award claim; the reply is handled in RecvGetChapterAward.
        /// </summary>
        public void CommitGetChapterAward(int dungeonChapterId, int awardIndex) {
            TaskGetChapterAward task = new TaskGetChapterAward(dungeonChapterId, awardIndex);
            task.OnFinish(RecvGetChapterAward);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void RecvGetChapterAward(NetworkTask t) {
            var task = t as TaskGetChapterAward;
            if (task != null && task.IsAccpeted) {
                // Item changes are synced between StartTrack and StopTrack so the tracker can show
                // what was gained. Then the claimed award list is stored and award status
                // listeners are told.
                var result = task.GetResult() as TaskGetChapterAward.Result;
                if (result != null) {
                    Bean<TrackerMan>.Instance.StartTrack();
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.bonus_result);
                    Bean<RoleMan>.Instance.BroadCastChangeEvent();
                    this.data.SetDungeonChapterAwardStatus(result.chapter, result.obtained_record);
                    Bean<TrackerMan>.Instance.StopTrack();
                    Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent();
                    this.NotifyDungeonChapterAwardStatusChanged();
                }
            }
        }

        /// <summary>
        /// Sends a claim for a team dungeon's first-clear award; handled in
        /// RecvGetTeamFirstPassAward.
        /// </summary>
        public void CommitGetTeamDungeonFirstPassAward(int dungeonId)
        {
            var task = new TaskTeamDungeonObtainFirstPassReward(dungeonId);
            task.OnFinish(RecvGetTeamFirstPassAward);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void RecvGetTeamFirstPassAward(NetworkTask t)
        {
            var task = t as TaskTeamDungeonObtainFirstPassReward;
            if (task != null && task.IsAccpeted) {
                // Same tracking bracket as chapter awards, then marks the team dungeon award as
                // claimed and raises OnTeamDungeonFirstAwardChanged for the UI.
                var result = task.GetResult() as TaskTeamDungeonObtainFirstPassReward.Result;
                if (result != null) {
                    Bean<TrackerMan>.Instance.StartTrack();
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.bonus_result);
                    Bean<RoleMan>.Instance.BroadCastChangeEvent();
                    Bean<TeamDungeonMan>.Instance.SetTeamDungeonFirstAwardObtained(result.dungeonId);
                    Bean<TrackerMan>.Instance.StopTrack();
                    Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent();
                    //通知刷新UI
                    if (OnTeamDungeonFirstAwardChanged != null) {
                        OnTeamDungeonFirstAwardChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Buys a reset for the dungeon. When accepted, the cost is synced, the server's new status
        /// replaces the local entry through SetStatus, which raises OnDungeonStatusChanged, and
        /// onResetSuccess runs last. A rejected or empty reply changes nothing.
        /// </summary>
        public void CommitResetDungeon(int id, Action onResetSuccess = null) {
            var task = new TaskBuySomething(id);
            task.OnFinish((networkTask) => {
                TaskBuySomething rt = networkTask as TaskBuySomething;
                if (rt != null && rt.IsAccpeted) {
                    var result = rt.GetResult() as TaskBuySomething.Result;
                    if (result != null) {
                        Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.cost);
                        SetStatus(task.dungeonId, result.dungeonStatus);
                        if (onResetSuccess != null) onResetSuccess();
                    }
                }
            });
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Requests recent all-star clear records; the reply is stored by
        /// RecvRecentDungeonAllStarRoleListGet.
        /// </summary>
        public void CommitRecentDungeonAllStarRoleListGet(int dungeon_id)
        {
            var task = new TaskRecentDungeonAllStarRoleListGet(dungeon_id);
            task.OnFinish(RecvRecentDungeonAllStarRoleListGet);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void RecvRecentDungeonAllStarRoleListGet(NetworkTask t)
        {
            var task = t as TaskRecentDungeonAllStarRoleListGet;
            if (task != null && task.IsAccpeted) {
                var result = task.GetResult() as TaskRecentDungeonAllStarRoleListGet.Result;
                if (result != null)
                {
                    // An empty or missing rank list stores nothing and raises no event, so earlier
                    // ranks stay in place.
                    if (result.ranks != null && result.ranks.Count > 0)
                    {
                        List<DataPassDungeonRole> batt = new List<DataPassDungeonRole>();

                        for (int i = 0; i < result.ranks.Count; i++)
                        {
                             // Each server record is turned into creation time, time spent and an
                             // enemy-style player summary.
                             DataPassDungeonRole dataPassDungeonRole = new DataPassDungeonRole()
                             {
                                 create_time = result.ranks[i].create_time,
                                 expend_time = result.ranks[i].expend_time,
                                 info = NetDataUtil.ToDataArenaEnemyItem(result.ranks[i].info,false)
                             };
                            batt.Add(dataPassDungeonRole);
                        }

                        SetRecentDungeonAllStarRoleList(result.dungeon_id,batt);
                    }
                       
                }
            }
        }

        /// <summary>
        /// Only sent once a role exists, and committed as uncancelable so the tutorial entry cannot
        /// be dropped.
        /// </summary>
        public void CommitTutorialDungeonEnterUncancelable(int id) {
            if (Bean<UserMan>.Instance.HasRole()) {
                var task = new TaskDungeonEnter(id, 0, DungeonPlayType.Standard);
                task.OnFinish(this.RecvDungeonEnter);
                Bean<NetworkMan>.Instance.SyncCommitUncanelable(task);
            }
        }

        private void RecvDungeonEnter(NetworkTask t) {
            var task = t as TaskDungeonEnter;
            if (task != null && task.IsAccpeted) {
                // The server's cost or bonus change is synced before entering, and the play type
                // is forced to Standard whatever the reply says.
                var result = task.GetResult() as TaskDungeonEnter.Result;
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.dataChanged);
                result.dungeon.playType = DungeonPlayType.Standard;
                this.DoCommonDungeonEnter(result.dungeon);
            }
        }

        /// <summary>
        /// 进入副本
        /// </summary>
        /// <param name="type">副本类型</param>
        /// <param name="dungeonId">副本id</param>
        /// <param name="opponentId">挑战对手id</param>
        /// <param name="hireeId">雇佣英雄id</param>
        /// <param name="param">类型相关参数</param>
        public void CommitDungeonEnter(DungeonPlayType type, int dungeonId, long opponentId = 0, long hireeId = 0, params object[] param) {
            // The proxy for the play type builds and sends the enter request; opponentId and
            // hireeId default to 0 when unused.
            proxy.SendDungeonEnter(type, dungeonId, opponentId, hireeId, param);
        }

        /// <summary>
        /// 完成副本
        /// </summary>
        /// <param name="type">副本类型</param>
        /// <param name="finished">是否完成</param>
        /// <param name="win">是否胜利</param>
        /// <param name="skipped">是否跳过战斗</param>
        /// <param name="star">剩余星级</param>
        /// <param name="time">战斗时长(秒)</param>
        /// <param name="loots">战场获得战利品</param>
        /// <param name="param">类型相关参数</param>
        public void CommitDungeonOver(DungeonPlayType type, bool finished, bool win, bool skipped, int star, long time, long[] loots, params object[] param) {
            // Validation data is collected for every play type except peak fights, and before the
            // over request is sent.
            if (!DungeonPlayTypeUtility.IsPeakFight(type)) {
                validat.CollectValidateData();
            }
            proxy.SendDungeonOver(type, finished, win, skipped, star, time, loots, param);
        }

        /// <summary>
        /// callback receives the wipe result from the proxy.
        /// </summary>
        public void CommitDungeonWipe(DungeonPlayType type, int dungeonId, long opponentId, int count, Action<TaskDungeonWipe.Result> callback, params object[] param) {
            proxy.SendDungeonWipe(type, dungeonId, opponentId, count, callback, param);
        }

        public DungeonProxy GetDungeonProxy(DungeonPlayType type) {
            return proxy.GetProxy(type);
        }

        public void CommitFactionWarDungeonOver() {
            // The faction battle proxy is cast to its faction war type to reach the faction war
            // over request.
            DungeonProxy proxy = this.proxy.GetProxy(DungeonPlayType.FactionBattle);
            FactionWarDungeonProxy factionWarDungeonProxy = proxy as FactionWarDungeonProxy;
            factionWarDungeonProxy.CommitFactionWarDungeonOver();
        }

        public void LeaveFactionWar() {
            DungeonProxy proxy = this.proxy.GetProxy(DungeonPlayType.FactionBattle);
            FactionWarDungeonProxy factionWarDungeonProxy = proxy as FactionWarDungeonProxy;
            // win is set to true on the proxy before leaving.
            factionWarDungeonProxy.win = true;
            factionWarDungeonProxy.LeaveFactionWar();
        }

        public void OnDungeonOverTaskReject(NetworkCommitTask task)
        {
            if (task != null)
            {
                // A rejected over request shows a box with the formatted reason and a confirm
                // button that returns to the main city.
                VirtualUIMan.Instance.ShowReturnMainCityBoxOverLockUI(ErrorMan.FormatRejectReason(task.GetError()), Locale.L("ui.common.button.sure"));
            }
        }

        /// <summary>
        /// 人机对战副本进入
        /// </summary>
        /// <param name="dungeon"></param>
        /// <param name="dataChanged"></param>
        public void RecvCoopBossDungeonEnter(DataDungeon dungeon, GCostOrBonusResult dataChanged) {
            // Syncs the enter cost before entering so resource counts are current once the battle
            // starts.
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(dataChanged);
            DoCommonDungeonEnter(dungeon);
        }

        /// <summary>
        /// Result categories for a finished battle, built by ToOverStatus.
        /// </summary>
        public enum BattleOverStatus {
            Win = 0,  //胜利
            Lose = 1,  //失败
            Quit = 2  //退出
        }

        /// <summary>
        /// 人机对战副本通关结果
        /// </summary>
        /// <param name="r"></param>
        /// <param name="win"></param>
        public void RecvCoopBossDungeonOver(MultiBattleDungeonResult r, bool win) {
            // Only stores rewards and the win flag; the run ends through LeaveCoopBossDungeon or
            // QuitCoopBossDungeon.
            DoDungeonRewardGet(r.dungeon_over_award,win);
        }

        /// <summary>
        /// 人机非正常流程退出副本
        /// 选择卡牌界面退出，或者通关界面后退出
        /// 此时不应该弹出奖励界面了
        /// </summary>
        public void LeaveCoopBossDungeon() {            
            // Ends the run as not finished and not won.
            DoCommonDungeonOver(false,false);
        }

        /// <summary>
        /// 巨龙讨伐副本退出
        /// 不应该弹出奖励，这里模拟一个无奖励的退出
        /// </summary>
        public void QuitCoopBossDungeon(bool win) {         
            // Ends the run as finished with the given result, without fetching rewards.
            DoCommonDungeonOver(true,win);
        }

        public void RecvCoopDungeonEnter(DataDungeon dungeon, GCostOrBonusResult dataChanged,DungeonPlayType coopType) {
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(dataChanged);
            dungeon.playType = coopType;
            // The room type of the current room is kept so it can still be read after the run
            // ends.
            Singleton<DataRun>.Instance.dungeons.preDungeonRoomType = Singleton<DataRun>.Instance.roomData.roomType;
            DoCommonDungeonEnter(dungeon);
        }

        /// <summary>
        /// Handles the end of a co-op room battle. A result of 0 is a win and counts one clear.
        /// Rewards are classified, the run is ended, teammates' rewards are rebuilt keyed by player
        /// and server, and on a win the matching task counters or script hooks are updated.
        /// </summary>
        public void RecvCoopDungeonOver(MultiBattleDungeonResult r) {
            // win
            bool win = r.result == 0;
            if (win) RefreshStatus(r.dungeonId, 1);

            DoDungeonRewardGet(r.dungeon_over_award, win);

            // OnDungeonExit fires inside this call, before the teammate reward list below is
            // rebuilt.
            DoCommonDungeonOver(true, win);
            Singleton<DataRun>.Instance.dungeons.teammateRewards.Clear();
            List<GMultiBattleDungeonTeamMateAward> award = r.teammate_over_award;
            for (int i = 0; i < award.Count; i++)
            {
                GMultiBattleDungeonTeamMateAward mateAward = award[i];
                PlayerId id = new PlayerId(mateAward.roleId, mateAward.serverId);
                Singleton<DataRun>.Instance.dungeons.teammateRewards.Add(id,mateAward);
            }
          
            // The task and script updates depend on both the last play type and the current room
            // type, so a win is credited only when the two match.
            if (win) {
                if (Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType == DungeonPlayType.TeamCoopBattle) {
                    if (Singleton<DataRun>.Instance.roomData.roomType == RoomType.Duplicate) {
                        //LUA刷新数据方式无法统计组队副本通关数
                        //这里手动统计
                        TaskMan.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TEAM_DUNGEON_WIN_NUM, 0, 1);
                        if (TaskMan.Instance.MultiBattleWithOath) {
                            TaskMan.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_FINISH_TEAM_DUNGEON, 0, 1);
                            // Oath progress is counted twice for team dungeons, once with key 0
                            // and once with the room's config id.
                            TaskMan.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_FINISH_TEAM_DUNGEON, Singleton<DataRun>.Instance.roomData.configID, 1);
                            TaskMan.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_FINISH_DUNGEON, 0, 1);
                        }
                    }
                } else if (Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType == DungeonPlayType.TripleTeamDungeon) {
                    if (Singleton<DataRun>.Instance.roomData.roomType == RoomType.ActivityThree) {
                        VirtualLuaMan.Instance.CallStaticLuaFunc("FF.ActivityMan", "FinishedTripleDungeon", Singleton<DataRun>.Instance.roomData.activityID, Singleton<DataRun>.Instance.roomData.configID);
                        if (TaskMan.Instance.MultiBattleWithOath) {
                            TaskMan.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_FINISH_FESTIVAL_DUNGEON, 0, 1);
                            TaskMan.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_FINISH_DUNGEON, 0, 1);
                        }
                    }
                } else if (Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType == DungeonPlayType.TeamRandomDungeon) {
                    if (Singleton<DataRun>.Instance.roomData.roomType == RoomType.RandomDungeon) {
                        if (TaskMan.Instance.MultiBattleWithOath) {
                            TaskMan.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_FINISH_RANDOM_DUNGEON, 0, 1);
                            TaskMan.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_OATH_FINISH_DUNGEON, 0, 1);
                        }
                    }
                } else if (Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType == DungeonPlayType.ItemTripleDungeon) {
                    if (Singleton<DataRun>.Instance.roomData.roomType == RoomType.ItemMultiBattle) {
                        VirtualLuaMan.Instance.CallStaticLuaFunc("FF.ItemDungeonMan", "OnCoopDungeonOver", Singleton<DataRun>.Instance.roomData.configID);
                    }
                } else if (Singleton<DataRun>.Instance.dungeons.LastDungeonPlayType == DungeonPlayType.TaskTripleDungeon)
                {
                    if (Singleton<DataRun>.Instance.roomData.roomType == RoomType.TaskMultiBattle)
                    {
                        TaskMan.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FINISH_ROOM_DUNGEON, r.dungeonId,1);
                    }
                }
	           
            }
        }

        /// <summary>
        /// Builds a local peak arena battle without a server enter. The dungeon comes from the peak
        /// arena config and is marked as a client battle. An empty cost result is synced. Both
        /// fighters are stored for the PVP setup before the common enter path.
        /// </summary>
        public void RecvFakePeakArenaDungeonEnter(FightRoleInfo attacker, FightRoleInfo defender) {

            GDungeon d = new GDungeon();
            d.dungeonid = Config.toparenaconst.dungeonId;
            DataDungeon dungeon = NetDataUtil.ToDataDungeon(d,false);

            GCostOrBonusResult dataChanged = new LANRAREL.Realm.GCostOrBonusResult();
            dungeon.is_client_battle = true;
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(dataChanged);
            dungeon.playType = DungeonPlayType.PeakArena;
            Singleton<DataRun>.Instance.pvp.attackerFightRoleInfo = attacker;//竞技场提供FightRoleInfo
            Singleton<DataRun>.Instance.pvp.defenderFightRoleInfo = defender;//竞技场提供FightRoleInfo
            Bean<TrialMan>.Instance.SetFakePeakPVPPlayerData(attacker,defender);
            DoCommonDungeonEnter(dungeon);
        }

        /// <summary>
        /// Same local setup for the regular arena using the arena dungeon id; only the fighter
        /// infos are stored, with no extra trial manager call.
        /// </summary>
        public void RecvFakeArenaDungeonEnter(FightRoleInfo attacker, FightRoleInfo defender) {

            GDungeon d = new GDungeon();
            d.dungeonid = Config.arenaconst.arena_dungeon_id;//竞技场副本
            DataDungeon dungeon = NetDataUtil.ToDataDungeon(d,false);

            GCostOrBonusResult dataChanged = new LANRAREL.Realm.GCostOrBonusResult();
            dungeon.is_client_battle = true;
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(dataChanged);
            dungeon.playType = DungeonPlayType.Arena;
            Singleton<DataRun>.Instance.pvp.attackerFightRoleInfo = attacker;//竞技场提供FightRoleInfo
            Singleton<DataRun>.Instance.pvp.defenderFightRoleInfo = defender;//竞技场提供FightRoleInfo
            DoCommonDungeonEnter(dungeon);
        }


        /// <summary>
        /// An empty award list still rebuilds the reward dictionary, so results from an earlier
        /// fight are dropped.
        /// </summary>
        public void RecvFakeArenaDungeonOver(bool win) {
            DoDungeonRewardGet(new List<GCostOrBonusResult>(), win);
            DoCommonDungeonOver(true, win);
        }

        /// <summary>
        /// Win takes precedence. When not won, a finished battle is a loss and an unfinished one is
        /// a quit; for example win false and finished true gives Lose.
        /// </summary>
        public static DungeonMan.BattleOverStatus ToOverStatus(bool win, bool finished) {
            return win ? BattleOverStatus.Win : finished ? BattleOverStatus.Lose : BattleOverStatus.Quit;
        }

        /// <summary>
        /// Tower runs report a loss as a quit, so they only have win or quit outcomes.
        /// </summary>
        public static BattleOverStatus ToTowerSpecialOverStatus(bool win, bool finished) {
            var status = ToOverStatus(win, finished);
            //失败等同于中途退出
            if (status == BattleOverStatus.Lose)
                status = BattleOverStatus.Quit;

            return status;
        }

        /// <summary>
        /// Wipe of the peak arena; the result is applied by CreateData.
        /// </summary>
        public void CommitTopAreanDungeonWipe(int dungeonId,long opponentId,int count)
        {
            CommitDungeonWipe(DungeonPlayType.PeakArena,dungeonId,opponentId,count,this.CreateData);
        }

        private void CreateData(TaskDungeonWipe.Result result)
        {
            // Nothing is applied unless the result has at least one cost and one reward list.
            if (result == null || result.dungeonOverAwardLists == null || result.costList == null ||
                result.costList.Count == 0 || result.dungeonOverAwardLists.Count == 0)
            {
                return;
            }


            // Only the first cost and the first reward list are applied, as for a single-run wipe.
            GCostOrBonusResult costResult = result.costList[0];
            List<GCostOrBonusResult> rewardResult = result.dungeonOverAwardLists[0];

            // The cost is synced before tracking starts so only the drops are tracked.
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(costResult);//扫荡消耗
            Bean<TrackerMan>.Instance.StartTrack();
            for (int i = 0; i < rewardResult.Count; i++)
            {
                if (rewardResult[i] != null)
                {
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(rewardResult[i]);//扫荡掉落
                }
            }


            List<ConfBonus> awardData = Bean<TrackerMan>.Instance.GetChangedBonuses();
            Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent();
            Bean<TrackerMan>.Instance.StopTrack();
        }

        public DataDungeonsRun Data {
            get {
                return data;
            }
        }

        /// <summary>
        /// True when the last classified rewards hold at least one tower chest bonus.
        /// </summary>
        public bool HasTowerChestAwardInLastFight
        {
            get
            {
                if (data.preDungeonRewardDic != null && data.preDungeonRewardDic.ContainsKey(DungeonFinishAwardType.TowerChest))
                {
                   return data.preDungeonRewardDic[DungeonFinishAwardType.TowerChest].Count > 0;
                }
                return false;
            }
        }

        /// <summary>
        /// Tower chest bonuses of the last classified rewards, or null when none were recorded.
        /// </summary>
        public List<ConfBonus> GetCurrentTowerChestAward
        {
            get
            {
                if (data.preDungeonRewardDic != null 
                    && data.preDungeonRewardDic.ContainsKey(DungeonFinishAwardType.TowerChest))
                {
                    return data.preDungeonRewardDic[DungeonFinishAwardType.TowerChest];
                }
                return null;
            }
        }


        /// <summary>
        /// Binds the shared run data and subscribes to login, logout, debug command and config
        /// reload. Marks the latest opened chapter of all three types as not yet computed with -1.
        /// </summary>
        public override void OnInit() {
            this.data = Singleton<DataRun>.Instance.dungeons;
            Bean<UserMan>.Instance.OnDebugCommandSuccess += this.RecvDebugCommandSuccess;
            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += this.RecvRoleBasicLoginSuccess;
            Bean<UserMan>.Instance.OnUserLogout += this.RecvRoleLogout;

            Config.OnConfigLoadOrReload += this.OnConfigLoadOrReload;
            lastOpenedDungeonChapterDict[DungeonChaptersType.DUNGEONCHAPTERS_NORMAL] = -1;
            lastOpenedDungeonChapterDict[DungeonChaptersType.DUNGEONCHAPTERS_HARD] = -1;
            lastOpenedDungeonChapterDict[DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE] = -1;
        }


        /// <summary>
        /// Returns 1 when a troop reward can be claimed or invasions are active, else 0.
        /// </summary>
        public int NumOfNewIndicator() {
            int ret = HasTroopRecommendRewardCanGot() || Bean<EnemyInvasionMan>.Instance.HasInvasions ? 1 : 0;
            return ret;
        }

        /// <summary>
        /// True when some troop recommendation is unclaimed and every hero it lists has been owned
        /// at some time. An entry with no heroes listed counts as complete.
        /// </summary>
        public bool HasTroopRecommendRewardCanGot() {
            var en = Config.ReadFullDict<ConfTroopRecommend>().Values.GetEnumerator();
            while (en.MoveNext()) {
                //已领取过的跳过
                if (Bean<HeroMan>.Instance.HasTroopRecommemdRewardObatind(en.Current.id)) continue;

                //检查是否拥有过此阵容的所有英雄
                bool isHeroComplish = true;
                foreach (var cfgId in en.Current.hero_ids) {
                    if (!Bean<HeroMan>.Instance.OnceOwnedCfgHero(cfgId)) {
                        isHeroComplish = false;
                        break;
                    }
                }

                if (isHeroComplish) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 获取副本配置
        /// </summary>
        public ConfDungeon GetConfDungeon(int dungeonId) {
            return Config.Get<ConfDungeon>(dungeonId);
        }

        public void ClassifyDungeonReward(IList<GCostOrBonusResult> awardList) {
            // Cleared first, so a null award list leaves the dictionary empty after the error is
            // logged.
            this.data.preDungeonRewardDic.Clear();
            if (awardList == null) {
                LogMan.Error("ClassifyDungeonReward called but award is null!");
                return;
            }
            //区分奖励类型
            var values = System.Enum.GetValues(typeof(DungeonFinishAwardType));
            // For each award type a separate tracking session syncs the awards whose hint_type
            // matches it. The bonuses the tracker saw are stored under that type. Every type gets
            // an entry, and awards whose hint_type matches no type are never synced.
            foreach (DungeonFinishAwardType value in values) {
                //开启统计
                Bean<TrackerMan>.Instance.StartTrack();
                int type = (int)value;
                for (int j = 0; j < awardList.Count; j++) {
                    if (awardList[j] != null && awardList[j].hint_type == type) {
                        Bean<ItemMan>.Instance.SynGCostOrBonusResultData(awardList[j]);
                    }
                }
                var awardData = Bean<TrackerMan>.Instance.GetChangedBonuses();
                this.data.preDungeonRewardDic.Add(value, awardData);
                //统计关闭
                Bean<TrackerMan>.Instance.StopTrack();
            }
        }

        /// <summary>
        /// Returns how many runs the player can pay for: the smallest count over the dungeon's
        /// costs. For spirit 50 at 6 per run (8) and stamina 20 at 10 per run (2) it gives 2. A
        /// dungeon with no costs gives int.MaxValue, an unknown one 0.
        /// </summary>
        public static int GetMaxTimesForDungeonCost(int dungeonId) {
            var conf = Config.Get<ConfDungeon>(dungeonId);
            if (conf == null) {
                return 0;
            }

            var maxTimes = int.MaxValue;
            for (var i = 0; i < conf.dungeonCosts.Length; ++i) {
                var times = GetMaxTimesForCost(conf.dungeonCosts[i]);
                if (times < maxTimes) {
                    maxTimes = times;
                }
            }

            return maxTimes;
        }

        /// <summary>
        /// Integer division drops the remainder, so 17 spirit at 6 per run gives 2. Cost types
        /// other than spirit and stamina give 0.
        /// </summary>
        static int GetMaxTimesForCost(ConfCost cost) {
            switch (cost.cost_type) {
                case EGoodsType.GOODS_SPIRIT:
                    return Bean<RoleMan>.Instance.GetSpirit() / cost.cost_count;
                case EGoodsType.GOODS_STAMINA:
                    return Bean<RoleMan>.Instance.GetStamina() / cost.cost_count;
            }
            return 0;
        }

        /// <summary>
        /// A missing dungeon config fails the check.
        /// </summary>
        public static bool JudgeFightPowerPVEWithoutPrompt(ConfDungeon conf) {
            if (conf == null)
                return false;
            return JudgeFightPowerPVEWithoutPrompt(conf.req_fight_power);
        }

        /// <summary>
        /// Fails when total fight power is below the required power times the forbid ratio or times
        /// the warning ratio. Each ratio applies only when positive. With required 10000 and a
        /// ratio of 1, power 9000 fails. Without the validate config the check passes.
        /// </summary>
        public static bool JudgeFightPowerPVEWithoutPrompt(long requireFightPower) {
            var force = Bean<HeroMan>.Instance.GetTotalFightPower();
            if (Config.dungeonvalidateconst != null) {
                //禁止战斗比例校验
                if (Config.dungeonvalidateconst.forbid_fightpower_ratio_PVE > 0 && force < requireFightPower * Config.dungeonvalidateconst.forbid_fightpower_ratio_PVE) {
                    return false;
                }
                //警告战斗比例校验
                if (Config.dungeonvalidateconst.warning_fightpower_ratio_PVE > 0 && force < requireFightPower * Config.dungeonvalidateconst.warning_fightpower_ratio_PVE) {
                    return false;
                }                
            }
            return true;
        }

        /// <summary>
        /// Unknown dungeon or drop factor config gives 0.
        /// </summary>
        public static int GetDungeonBaseMoney(int id) {
            var conf = Config.Get<ConfDungeon>(id);
            if (conf == null) {
                return 0;
            }

            var dungeonMoneyExpFactor = Config.Get<ConfDungeonMoneyExpDropFactor>(conf.dungeonDropFactorId, warn: true);
            if (dungeonMoneyExpFactor == null) {
                return 0;
            }

            // For example, level 30, multiply 2 and plus 100 give 30 * 2 + 100 = 160.
            return Bean<RoleMan>.Instance.GetLevel() * dungeonMoneyExpFactor.moneyMultiply + dungeonMoneyExpFactor.moneyPlus;
        }

        /// <summary>
        /// Same formula with the experience factors, for example level 20, multiply 5 and plus 40
        /// give 20 * 5 + 40 = 140.
        /// </summary>
        public static int GetDungeonBaseExp(int id) {
            var conf = Config.Get<ConfDungeon>(id);
            if (conf == null) {
                return 0;
            }

            var dungeonMoneyExpFactor = Config.Get<ConfDungeonMoneyExpDropFactor>(conf.dungeonDropFactorId, warn: true);
            if (dungeonMoneyExpFactor == null) {
                return 0;
            }

            return Bean<RoleMan>.Instance.GetLevel() * dungeonMoneyExpFactor.expMultiply + dungeonMoneyExpFactor.expPlus;
        }

        /// <summary>
        /// Gives None while no dungeon is current, for example after DoCommonDungeonOver.
        /// </summary>
        public DungeonPlayType GetCurDungeonPlayType() {
            if (this.data.curDungeon == null)
                return DungeonPlayType.None;
            return this.data.curDungeon.playType;
        }

        private void RecvRoleBasicLoginSuccess(NetRoleData obj) {
            // Status is loaded before the team dungeon patch, which writes into it. The day-change
            // reset is registered last.
            this.data.SetData(obj.dungeons);
            PatchTeamDungeon(obj);
            this.RegisterTimeEvent();
        }

        /// <summary>
        /// Each passed team dungeon makes sure its linked dungeon has a status entry through
        /// RefreshStatus with count 0. This updates the chapter totals without adding clears.
        /// </summary>
        private void PatchTeamDungeon(NetRoleData obj) {
            if (obj == null || obj.teamDungeon == null || obj.teamDungeon.teamDungeonHasPass == null)
                return;
            for (int i = 0; i < obj.teamDungeon.teamDungeonHasPass.Count; ++i) {
                var teamDungeon = Config.Get<ConfTeamDungeon>(obj.teamDungeon.teamDungeonHasPass[i]);
                if (teamDungeon != null) {
                    this.RefreshStatus(teamDungeon.dungeon_id, 0);
                }
            }
        }

        /// <summary>
        /// 注册跨天刷新统计
        /// </summary>
        private void RegisterTimeEvent() {
            // The returned id is kept so CommitRefreshDataStatus can recognise its own callback
            // and logout can remove it.
            refreshTimeEventUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction(this.CommitRefreshDataStatus);
        }

        /// <summary>
        /// 存储在内存中的刷新UID
        /// </summary>
        private int refreshTimeEventUID = 0;

        /// <summary>
        /// Clears the per-session caches and status data and unregisters the day-change reset, so a
        /// later login starts fresh.
        /// </summary>
        private void RecvRoleLogout() {
            lastOpenedDungeonChapterDict[DungeonChaptersType.DUNGEONCHAPTERS_NORMAL] = -1;
            lastOpenedDungeonChapterDict[DungeonChaptersType.DUNGEONCHAPTERS_HARD] = -1;
            lastOpenedDungeonChapterDict[DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE] = -1;

            lastPlayedChapterId = 0;
            lastPlayedDungeonId = 0;
            dungeonIdJustPassed = -1;
            this.data.Clear();
            Bean<TimeMan>.Instance.RemoveAcrossDayRefreshAction(refreshTimeEventUID);
            this.refreshTimeEventUID = 0;
        }

        private void RecvDebugCommandSuccess(NetRoleData obj) {
            // Reloads status and reapplies the team dungeon patch after a debug command; the
            // day-change reset from login stays registered.
            this.data.SetData(obj.dungeons);
            PatchTeamDungeon(obj);
        }

        /// <summary>
        /// Chapter id lists depend on config, so both chapter id caches are dropped and the latest
        /// opened chapters are marked as not computed.
        /// </summary>
        private void OnConfigLoadOrReload(bool isfirstload) {
            allDungeonChapterIds = null;
            if (dungeonChapterIdDict != null) dungeonChapterIdDict.Clear();
            lastOpenedDungeonChapterDict[DungeonChaptersType.DUNGEONCHAPTERS_NORMAL] = -1;
            lastOpenedDungeonChapterDict[DungeonChaptersType.DUNGEONCHAPTERS_HARD] = -1;
            lastOpenedDungeonChapterDict[DungeonChaptersType.DUNGEONCHAPTERS_NIGHTMARE] = -1;

        }
        
    }
}
