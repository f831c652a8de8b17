/*
 * Client cache for the farm (经营) feature: each area's progress, friends' worm data, and who helped
 * the player's own areas. Server replies arrive through the On... and SetData methods, which
 * rebuild or patch allAreaList, friendsDataDetails and friendHelpRecords; readers then query those
 * fields. The friend caches derive from TimeBasedData, which stamps creation time and reports
 * staleness against a per-type configured span, and GetFriendHelpInfos uses that to ask FarmMan
 * for a refresh. OnGetAwardsSuccess turns a reward claim into display entries, keeping critical
 * bonuses separate from merged normal ones, and Clear resets every cache.
 */
#pragma warning disable 1591
using System;
using System.Linq;
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 经营缓存数据管理
    /// </summary>
    public class DataFarmRun
    {

        /// <summary>
        /// IsTimeOut is strict: with createTime 1000 and a span of 60, it is false at Now 1060 and
        /// true at 1061; createTime is fixed at construction, so the receive handlers replace whole
        /// instances to restart the clock.
        /// </summary>
        abstract public class TimeBasedData
        {
            protected long createTime;
            abstract protected long TimeOutSeconds { get;}
            protected TimeBasedData(long time)
            {
                createTime = time;
            }
            public bool IsTimeOut()
            {
                return Bean<TimeMan>.Instance.Now - createTime > TimeOutSeconds;
            }
        }

        /// <summary>
        /// Values stored in FarmAreaData.state; its State getter resolves FS_NONE into LOCKED,
        /// UNCONQUER or READY and reports FS_FARMING as FS_HARVEST once the duration has passed.
        /// </summary>
        public enum FarmState
        {
            FS_NONE,        // 初始状态
            FS_LOCKED,      // 所需前置地铠副本没有通关
            FS_UNCONQUER,   // 未解锁
            FS_READY,       // 未开始经营
            FS_FARMING,     // 经营中
            FS_HARVEST,     // 收获
            FS_WORM
        }

        public int helpDebugTimesToday = 0;
        public List<FarmAreaData> allAreaList = new List<FarmAreaData>();
        /// <summary>
        /// At int.MaxValue the cap cannot be exceeded, so the trimming in MakeSureMaxWormCount does
        /// not run and the Min in OnRecvFarmFriendList passes counts through unchanged.
        /// </summary>
        public static int RestrictMaxWormAreaCount
        {
            get{ return int.MaxValue;}
        }

        public DataFarmRun.FriendHelpInfos friendHelpRecords;
        /// <summary>
        /// Carries only the timestamp; the per-friend counts it accompanies are stored in
        /// FriendMan.
        /// </summary>
        public class FriendWormCountList : TimeBasedData
        {
            protected override long TimeOutSeconds 
            { 
                get{ return Config.Get<ConfFarmConst>().friends_list_time_out;}
            }
            public FriendWormCountList() : base( Bean<TimeMan>.Instance.Now)
            { }

            /// <summary>
            /// Zeroing createTime makes IsTimeOut true as soon as Now exceeds the configured span.
            /// </summary>
            public void SetTimeOut()
            {
                createTime = 0;
            }
        }

        /// <summary>
        /// Snapshot of one friend's farm, stored in friendsDataDetails under its uuid; both lists
        /// are kept by reference from the caller.
        /// </summary>
        public class FriendDataDetail : TimeBasedData
        {
            public PlayerId uuid;
            public List<int> unlockArea;// 可经营的区域ID列表
            public string friendName;
            public List<GFarmingFriendHistoryStatus> areaStatus;
            protected override long TimeOutSeconds
            {
                get{ return Config.Get<ConfFarmConst>().friends_detail_time_out;}
            }

            public FriendDataDetail() : base( Bean<TimeMan>.Instance.Now)
            { }

            /// <summary>
            /// Linear search; unlockArea must be non-null.
            /// </summary>
            public bool IsUnlock(int areaId)
            {
                return unlockArea.FindIndex (x => x == areaId) >= 0;
            }

            /// <summary>
            /// Returns null when the friend has no status for that area, which IsNeedHelp treats as
            /// not needing help.
            /// </summary>
            public GFarmingFriendHistoryStatus GetStatus(int areaId)
            {
                return areaStatus.Find(x=>x.farmAreaId == areaId);
            }

            public bool IsNeedHelp(int areaId)
            {
                GFarmingFriendHistoryStatus status = GetStatus(areaId);
                return IsNeedHelp(status);
            }
            /// <summary>
            /// An area needs help when any worm production time is at or before now: with times
            /// [500, 900], now 700 finds index 0 and returns true, while now 400 finds none and
            /// returns false.
            /// </summary>
            private bool IsNeedHelp(GFarmingFriendHistoryStatus status)
            {
                if (status != null)
                {
                    long currTime =  Bean<TimeMan>.Instance.Now;
                    int  temp = status.wormProductTimes.FindIndex(x=> x<=currTime);
                    if (temp >= 0)
                    {
                        return true;
                    }
                }
                return false;
            }
            
            /// <summary>
            /// Only when there are more areas than the cap does it collect the areas needing help;
            /// if those also exceed the cap it shuffles them and clears worm times on every entry
            /// past the first cap, leaving a random subset of cap areas showing worms. Example: cap
            /// 2 with 4 needing areas keeps 2 and clears the other 2.
            /// </summary>
            public void MakeSureMaxWormCount()
            {
                if (areaStatus != null && areaStatus.Count > RestrictMaxWormAreaCount)
                {
                    // The pooled TempList is returned by the using block, so its contents must not
                    // be used afterwards.
                    using (var helpList = TempList<GFarmingFriendHistoryStatus>.Alloc ())
                    {
                        for(int j = 0, count = areaStatus.Count; j < count; j++)
                        {
                            if(IsNeedHelp(areaStatus[j]))
                            {
                                helpList.Add(areaStatus[j]);
                            }
                        }
                        if (helpList.Count > RestrictMaxWormAreaCount)
                        {
                            Rand.ShuffleInPlace (helpList);
                            for (int i = RestrictMaxWormAreaCount, c = helpList.Count; i < c; i++)
						    {
							    ClearWormInfo (helpList[i]);
						    }
                        }
                    }
                }
            }

            public void ClearWormInfo(int areaId)
            {
                GFarmingFriendHistoryStatus status = GetStatus(areaId);
                ClearWormInfo(status);
            }
            /// <summary>
            /// Emptying the production times makes IsNeedHelp false for that area from then on;
            /// this mutates the status object shared with the caller's list.
            /// </summary>
            public void ClearWormInfo(GFarmingFriendHistoryStatus status)
            {
                if(status != null)
                {
                    status.wormProductTimes.Clear();
                }
            }

            /// <summary>
            /// Counts the areas for which IsNeedHelp is true at the current time; areaStatus must
            /// be non-null.
            /// </summary>
            public int GetWormAreaCount()
            {
                int temp = 0;
                for (int j = 0, count = areaStatus.Count; j < count; j++)
                {
                    if (IsNeedHelp(areaStatus[j]))
                    {
                        temp++;
                    }
                }
                return temp;
            }
        }

        /// <summary>
        /// Helpers of the player's own areas grouped by area id; OnRecvFarmSelfHelpInfos creates a
        /// new instance for each server reply.
        /// </summary>
        public class FriendHelpInfos: TimeBasedData
        {
            public Dictionary<int, List<HelpInfo>> helpInfos = new Dictionary<int, List<HelpInfo>>();
            public class HelpInfo
            {
                // 帮助虫子的玩家Uuid
                public PlayerId uuid;
                public string friendName;// 帮助虫子的玩家姓名
                // 帮助虫子的时间
                public long helpTime;
                // 帮助获得虫子的系数信息，由配置决定
                public static ConfBonus HelpBonus
                {
                    get
                    {
                        return Config.Get<ConfFarmConst>().friend_debug_awards[0];
                    }
                }
            }
            protected override long TimeOutSeconds
            {
                get{ return Config.Get<ConfFarmConst>().friends_help_info_time_out;}
            }

            /// <summary>
            /// Returns null rather than an empty list for areas with no helpers, so callers must
            /// check.
            /// </summary>
            public List<HelpInfo> GetHelpInfoByAreaId(int areaId)
            {
                if (helpInfos.ContainsKey(areaId))
                    return helpInfos[areaId];
                else
                    return null;
            }
            public FriendHelpInfos() : base( Bean<TimeMan>.Instance.Now)
            { }
            /// <summary>
            /// Clears the map and regroups in input order: helpers on areas 3, 5, 3 give {3:
            /// [first, third], 5: [second]}. The timestamp is not reset here.
            /// </summary>
            public void SetData(List<GFarmWormHelper> farmWormHelpers)
            {
                helpInfos.Clear();
                for (int i = 0, count = farmWormHelpers.Count; i < count; ++i)
                {
                    GFarmWormHelper helper = farmWormHelpers [i];

                    List<HelpInfo> list = null;

                    if (!helpInfos.TryGetValue (helper.farmAreaId, out list))
                    {
                        list = new List<HelpInfo> ();

                        helpInfos.Add (helper.farmAreaId, list);
                    }

                    list.Add (new HelpInfo ()
                    {
                        uuid = new PlayerId(helper.roleId, helper.serverId),
                        friendName = helper.roleName,
                        helpTime = helper.helpTime
                    });
                }
            }
        }

        /// <summary>
        /// Null until OnRecvFarmFriendList runs and reset to null by Clear.
        /// </summary>
        public FriendWormCountList friendWormCountList = null;
        public Dictionary<PlayerId, FriendDataDetail> friendsDataDetails = new Dictionary<PlayerId, FriendDataDetail>();

        public FarmAreaData GetFarmAreaData(int id)
        {
            return allAreaList.Find((FarmAreaData x) => x.id == id);
        }
        
        /// <summary>
        /// For each claimed area known locally, it adds the area's configured duration to a running
        /// total, marks the area ready, and applies the award through ItemMan between TrackerMan
        /// start and stop so GetChangedBonuses yields exactly what changed. Help bonuses are
        /// applied the same way afterwards. Finally it shows all entries, then credits the total
        /// seconds to the role and to the local-farm-hour task objective.
        /// </summary>
        public void OnGetAwardsSuccess(TaskGetFarmAwards.Result data)
        {
            if (data != null)
            {
                long totalTime = 0;
                using (var copiedData = TempList<FarmAwardsData>.Alloc())
                {
                    foreach (var result in data.farmAwards)
                    {
                        FarmAreaData areaData = GetFarmAreaData(result.Key);

                        if (areaData != null)
                        {
                            // Sums the configured totalSeconds, not the elapsed time, for each
                            // claimed area.
                            totalTime += areaData.totalSeconds;
                            areaData.OnGetAwardsSuccess();
                            Bean<TrackerMan>.Instance.StartTrack();
                            Bean<ItemMan>.Instance.SynGCostOrBonusResultData (result.Value.award);
                            Bean<TrackerMan>.Instance.StopTrack();
                            List<ConfBonus> awards = Bean<TrackerMan>.Instance.GetChangedBonuses();
                            // Critical bonuses are gathered from every critical id the server
                            // reported for this area; ids without a matching critical assistant
                            // return null and are skipped.
                            using (var criticalResults = TempList<ConfBonus>.Alloc())
                            {
                                for (int i = 0, count = result.Value.criticalIds.Count; i < count; i++)
                                {
                                    using (var bonusList = areaData.GetFarmSkillCriticalBonus(result.Value.criticalIds[i]))
                                    {
                                        if (bonusList != null && bonusList.Count > 0)
                                        {
                                            criticalResults.AddRange(bonusList);
                                        }
                                    }
                                }
                                for (int i = 0, count = awards.Count; i < count; i++)
                                {
                                    // A changed bonus whose type and id appear among the critical
                                    // bonuses becomes its own critical entry; others merge by type
                                    // and id. Example: critical (item, 101) plus changes (item,
                                    // 101, 5), (item, 202, 3), (item, 202, 2) give a critical
                                    // 101×5 and one normal 202×5.
                                    if (criticalResults.FindIndex(x => x.bonus_type == awards[i].bonus_type && x.bonus_id == awards[i].bonus_id) >= 0)
                                    {
                                        copiedData.Add(new FarmAwardsData() {bonus = awards[i], isCritical = true});
                                    }
                                    else
                                    {
                                        ConfBonus bonus = awards[i];
                                        FarmAwardsData temp = copiedData.Find(x => x.bonus.bonus_type == bonus.bonus_type && !x.isCritical && x.bonus.bonus_id == bonus.bonus_id);
                                        if (temp != null)
                                        {
                                            temp.bonus.bonus_count += bonus.bonus_count;
                                        }
                                        else
                                        {
                                            copiedData.Add(new FarmAwardsData() {bonus = awards[i], isCritical = false});
                                        }
                                    }
                                }
                            }
                        }
                    }
                    {
                        Bean<TrackerMan>.Instance.StartTrack();
                        Bean<ItemMan>.Instance.SynGCostOrBonusResultData (data.helpBonus);
                        Bean<TrackerMan>.Instance.StopTrack();
                        List<ConfBonus> awards = Bean<TrackerMan>.Instance.GetChangedBonuses();
                        for (int i = 0, count = awards.Count; i < count; i++)
                        {
                            copiedData.Add(new FarmAwardsData() {bonus = awards[i], isCritical = false});
                        }
                    }
                    // ToList copies the entries because the pooled list is released when the using
                    // block ends.
                    Bean<TrackerMan>.Instance.ShowFarmAwards(copiedData.ToList());
                    
                }
                Bean<RoleMan>.Instance.AddFarmTotalSecond(totalTime);
                // The total seconds are cast to int for the task objective.
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FARM_HOUR, 0,(int)totalTime);
            }
        }
        
        public void Clear()
        {
            helpDebugTimesToday = 0;
            allAreaList.Clear();
            friendWormCountList = null;
            friendsDataDetails.Clear();
            friendHelpRecords = null;
        }

        /// <summary>
        /// Creates one FarmAreaData for every configured area: server status makes it farming,
        /// otherwise config sets state FS_NONE for lazy resolution. Server statuses for ids absent
        /// from config are ignored, and the list is replaced wholesale, so FarmAreaData references
        /// held elsewhere no longer belong to it.
        /// </summary>
        public void SetData(List<GFarmingHistoryStatus> farmStatusList)
        {
            using (var areaBuffList = TempList<FarmAreaData>.Alloc())
            {
                var confList = Config.ReadFullDict<ConfFarmArea>().Values;
                var it = confList.GetEnumerator();
                while (it.MoveNext())
                {
                    var currData = new FarmAreaData();
                    areaBuffList.Add(currData);
                    ConfFarmArea conf = it.Current;
                    GFarmingHistoryStatus farmStatus = farmStatusList.Find(x => x.farmAreaId == conf.id);
                    if (farmStatus != null)
                    {
                        currData.SetAreaDataFromServer(farmStatus);
                    }
                    else
                    {
                        currData.SetAreaDataFromLocal(conf);
                    }
                }
                // ToList copies out of the pooled buffer before it is released.
                allAreaList = areaBuffList.ToList();
            }
        }

        /// <summary>
        /// Status for an area not in allAreaList is ignored.
        /// </summary>
        public void OnStartFarmingSuccess(GFarmingHistoryStatus farmingHistory)
        {
            FarmAreaData farmAreaData = allAreaList.Find((FarmAreaData x) => x.id == farmingHistory.farmAreaId);
            if (farmAreaData != null)
            {
                farmAreaData.SetAreaDataFromServer(farmingHistory);
            }
        }

        /// <summary>
        /// Returning LOCKED and UNCONQUER areas to FS_NONE makes the State getter re-check lock and
        /// dungeon completion on its next read; READY and FARMING areas are left as they are.
        /// </summary>
        public void ResetLocalState()
        {
            int __count = allAreaList.Count;
            for (int __i = 0; __i < __count; __i++)
            {
                var areaData = allAreaList[__i];
                if (areaData.state == FarmState.FS_LOCKED || areaData.state == FarmState.FS_UNCONQUER)
                {
                    areaData.state = FarmState.FS_NONE;
                }
            }
        }

        /// <summary>
        /// A new FriendWormCountList restarts the timeout; the counts themselves go to FriendMan,
        /// each keyed by a PlayerId rebuilt from the key's role and server ids.
        /// </summary>
        public void OnRecvFarmFriendList(Dictionary<PlayerId, int> friendList)
        {
            friendWormCountList = new DataFarmRun.FriendWormCountList();

            var it = friendList.GetEnumerator();
            while (it.MoveNext())
            {
                var info = it.Current;
                PlayerId playerId = new PlayerId(info.Key.roleId, info.Key.serverId);
                Bean<FriendMan>.Instance.SetFriendWormData(playerId, FFMathf.Min(info.Value, RestrictMaxWormAreaCount));
            }
        }

        /// <summary>
        /// Replaces any earlier detail for the same uuid, then invokes the optional callback.
        /// MakeSureMaxWormCount runs before storing and may clear worm times in the caller's status
        /// objects.
        /// </summary>
        public void OnRecvFarmFriendDetailFarmInfo
        (PlayerId uuid, string friendName, List<int> unlockAreas, List<GFarmingFriendHistoryStatus> areaStatus,Action<FriendDataDetail> onGetSuccess)
        {
            FriendDataDetail detailData = new FriendDataDetail();
            detailData.uuid = uuid;
            detailData.friendName = friendName;
            detailData.unlockArea = unlockAreas;
            detailData.areaStatus = areaStatus;
            detailData.MakeSureMaxWormCount();
            if (friendsDataDetails.ContainsKey(uuid))
            {
                friendsDataDetails[uuid] = detailData;
            }
            else
            {
                friendsDataDetails.Add(uuid, detailData);
            }
            if (onGetSuccess != null)
                onGetSuccess(detailData);
        }

        /// <summary>
        /// Returns null both when data is missing or stale (after asking FarmMan to fetch it) and
        /// when the area has no helpers; callers need to query again once the new data has arrived.
        /// </summary>
        public List<FriendHelpInfos.HelpInfo> GetFriendHelpInfos(int areaId)
        {
            if (friendHelpRecords == null || friendHelpRecords.IsTimeOut())
            {
                Bean<FarmMan>.Instance.CommitGetFarmWormHelper();
                return null;
            }else
                return friendHelpRecords.GetHelpInfoByAreaId(areaId);
        }

        /// <summary>
        /// A fresh instance restarts the timeout checked by GetFriendHelpInfos.
        /// </summary>
        public void OnRecvFarmSelfHelpInfos(List<GFarmWormHelper> farmWormHelpers)
        {
            friendHelpRecords = new DataFarmRun.FriendHelpInfos();
            friendHelpRecords.SetData(farmWormHelpers);
        }

        /// <summary>
        /// Appends the assistant id without checking for duplicates; unknown areas are ignored.
        /// </summary>
        public void OnRecvBuyFarmAssistantResult(TaskFarmAssistantBuy.Result result)
        {

            var areaData = GetFarmAreaData(result.areaId);
            if (areaData != null)
            {
                areaData.activedAssistants.Add(result.assistantId);
            }
        }

        /// <summary>
        /// Areas present in the map take its list by reference; the other areas keep their current
        /// list.
        /// </summary>
        public void SetBoughtAssistants(Dictionary<int, List<int>> assistantMap)
        {
            var it = allAreaList.GetEnumerator();
            while (it.MoveNext())
            {
                var areaData = it.Current;
                if (assistantMap.ContainsKey(areaData.id))
                {
                    areaData.activedAssistants = assistantMap[areaData.id];
                }
            }
        }
    }
}
#pragma warning restore 1591
