/*
 * Tracks bounty mission plays, refreshes and bought play counts. Its state lives in the shared
 * DataTrialRun object from DataRun, which Init assigns. Server replies to the buy, refresh and
 * daily reset tasks are written into that object, and listeners are then notified through the
 * event fields. On login it registers a single cross-day action that requests a reset. Loading the
 * config sets the base play cap. DoGoTo takes the base class's requesting lock, which stays set
 * until ReleaseRequestingLock is called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


namespace CALTAVIA
{
    public class TrialBountyMissionModule : TrialSubBaseModule
    {
        /// <summary>
        /// Returned by CheckCleanoutContitions. The play count is checked before the VIP privilege.
        /// </summary>
        public enum CleanoutContionReason
        {
            CanCleanout, //＝0
            CannotBecauseOfRoleLevel, //＝1
            CannotBecauseOfLackOfCount,//＝2
        }

        /// <summary>
        /// Blocks a second refresh while one is pending. It is cleared at the start of the reply
        /// handler, whether or not the server accepted the request.
        /// </summary>
        bool isRefreshening = false;
        /// <summary>
        /// Stays false until InitConfData runs, and until then MaxCount returns a fixed 10.
        /// </summary>
        bool hasInitTotalCount = false;
        /// <summary>
        /// Lets OnTickSeconds tell the UI only once that counting stopped because the cap was
        /// reached.
        /// </summary>
        bool isTimeCountingDown = false;

        public Action onDataChangedEvent;
        public FFAction<List<ConfBonus>> onCleanoutProcessDataDone;
        public Action<bool> onUITickSeconds;
        public Action onCountChanged;
        public List<string> iconNames = null;
        private int maxCount;
        /// <summary>
        /// Seconds left until the next play count recovery, as computed by GetTimeOffset.
        /// </summary>
        private long timeOffset;

        public bool IsTimeCountingDown { get { return false; } }

        public long ShotTimeInterval
        {
            get
            {
                return timeOffset;
            }
        }

        /// <summary>
        /// Null before Init binds cachedData.
        /// </summary>
        public TrialBountyMissionItem[] BountyMissionDataArray
        {
            get
            {
                if (cachedData == null)
                {
                    return null;
                }
                return cachedData.bountyMissionArray;
            }
        }



        /// <summary>
        /// Keeps repeated logins from registering more than one cross-day reset action.
        /// </summary>
        bool isRegisteredTimeEvent;
        int refreshBountyTimeActionUUID;

        /// <summary>
        /// For example, with MaxCount 12 and 5 plays used this returns 7. It can go negative if
        /// hasPlayCount exceeds MaxCount.
        /// </summary>
        public int CanPlayedCount
        {
            get
            {
                if (cachedData == null)
                {
                    return 0;
                }
                return MaxCount - cachedData.hasPlayCount;
            }
        }
        
        public bool CanPlay
        {
            get
            {
                if (cachedData == null)
                {
                    return false;
                }
                return MaxCount - cachedData.hasPlayCount > 0;
            }
        }

        /// <summary>
        /// The config cap plus the VIP bonus. For example, a config value of 10 and a privilege
        /// value of 2 give 12.
        /// </summary>
        public int MaxCount
        {
            get
            {
                if (!hasInitTotalCount)
                {
                    return 10;
                }
                else
                {
                    return maxCount + Bean<VIPMan>.Instance.GetPrivilegeValue(ConfVIP.PrivilegeType.BOUNTY_MISSION_COUNT_ADD);
                }
            }
        }

        /// <summary>
        /// Reads cachedData without a null check, so Init must have run. For example, a config max
        /// of 3 with 1 used gives 2.
        /// </summary>
        public int CanUseFreeReshenCount
        {
            get
            {
                return Config.roleconst.free_refresh_bounty_mission_max_count - cachedData.usedFreeRefreshBountyMissionCount;
            }
        }

        public bool CanRefreshFree()
        {
            return CanUseFreeReshenCount > 0;
        }

        /// <summary>
        /// Unless ignoreCount is set, a lack of plays wins over everything else. Otherwise the VIP
        /// cleanout privilege alone decides, and a closed privilege is reported as
        /// CannotBecauseOfRoleLevel.
        /// </summary>
        public CleanoutContionReason CheckCleanoutContitions(ConfCleanoutCondition[] conditions, bool ignoreCount = false)
        {
            if (!ignoreCount && !CanPlay)
                return CleanoutContionReason.CannotBecauseOfLackOfCount;
            return Bean<VIPMan>.Instance.IsPrivilegeOpen(ConfVIP.PrivilegeType.BOUNTY_MISSION_CLEANOUT) ? CleanoutContionReason.CanCleanout : CleanoutContionReason.CannotBecauseOfRoleLevel;
        }

        public override void Init()
        {
            cachedData = Singleton<DataRun>.Instance.trials;
        }

        public void OnCleanoutProcessDataDone(List<ConfBonus> bonusDatas)
        {
            if (onCleanoutProcessDataDone != null)
            {
                onCleanoutProcessDataDone(bonusDatas);
            }
        }



        /// <summary>
        /// Only BountyMissionBuyCount is handled here. The parameter must be a boxed int, otherwise
        /// the cast throws an InvalidCastException.
        /// </summary>
        public override void RequestData(ETrialRequestType type, object parameter)
        {
            base.RequestData(type, parameter);
            if (type == ETrialRequestType.BountyMissionBuyCount)
            {
                if (parameter == null)
                {
                    LogMan.Crash("type {0}  parameter is null!", type);
                    return;
                }
                BuyBountyMissionPlayCount((int)parameter);
            }

        }

        public override void OnConfigLoaded(bool isFirstLoad)
        {
            base.OnConfigLoaded(isFirstLoad);
            InitConfData();
        }

        public override void UpdateShow()
        {
            if (onDataChangedEvent != null)
            {
                onDataChangedEvent();
            }
        }

        /// <summary>
        /// UpdateShow runs first so listeners see the cached data right after login, before the
        /// reset action is registered.
        /// </summary>
        public override void OnLoginSuccess()
        {
            base.OnLoginSuccess();
            UpdateShow();
            if (!isRegisteredTimeEvent)
            {
                refreshBountyTimeActionUUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction((int uid) =>
                {
                    CommitBountyMissionReset();
                }, false);
                isRegisteredTimeEvent = true;
            }
        }

        /// <summary>
        /// The reply is handled by OnRecvBuyBountyMissionCount.
        /// </summary>
        void BuyBountyMissionPlayCount(int count)
        {
            var task = new TaskBuySomething(0, count);
            task.OnFinish(OnRecvBuyBountyMissionCount);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        void RequestResetBountyMission()
        {

        }

        void InitConfData()
        {
            maxCount = Config.bountymissionconst.bounty_mission_play_count_max;
            hasInitTotalCount = true;
        }

        void UpdateUITimeCountDown(bool value)
        {
            if (onUITickSeconds != null)
            {
                onUITickSeconds(value);
            }
        }

        void UpdateBountyMissionCountShow()
        {
            if (onCountChanged != null)
            {
                onCountChanged();
            }
        }

        /// <summary>
        /// Returns at once if a refresh is already pending, so repeated clicks send only one
        /// request.
        /// </summary>
        public void DoRefreshen()
        {
            if (isRefreshening)
            {
                return;
            }
            isRefreshening = true;

            var task = new TaskBountyMissionRefresh();
            task.OnFinish(OnRecvBountyMissionRefreshen);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// The mission index goes to the dungeon enter call as an extra parameter. Further calls
        /// are ignored until ReleaseRequestingLock is called.
        /// </summary>
        public void DoGoTo(int index, int dungeonId)
        {
            if (isRequesting)
            {
                return;
            }
            SetRequestingLock();
            Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.BountyMission, dungeonId, 0, 0, new object[] { index });
        }

        /// <summary>
        /// Nothing is sent while the bounty mission module is locked.
        /// </summary>
        void CommitBountyMissionReset()
        {
            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_BOUNTYMISSION))
            {
                return;
            }
            var task = new TaskBountyMissionGet();
            task.OnFinish(OnBountyMissionReset);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Writes the missions, last refresh time, play count and used free refreshes into
        /// cachedData without raising any event. A rejected or empty reply changes nothing.
        /// </summary>
        void OnBountyMissionReset(NetworkTask t)
        {
            TaskBountyMissionGet task = t as TaskBountyMissionGet;
            if (task != null && task.IsAccpeted)
            {
                TaskBountyMissionGet.Result r = task.GetResult() as TaskBountyMissionGet.Result;
                if (r != null)
                {
                    cachedData.SetMissionItem(r.missions);
                    cachedData.SetBountyMissionLastRefreshTime(r.lastRefreshTime);
                    cachedData.SetBountyMissionCanPlayCount(r.bountyCount);
                    cachedData.SetHaveUsedFreeRefreshenBountyMissionCount(r.freeRefreshCount);
                }
            }
        }

        /// <summary>
        /// The lock is cleared first so a rejected refresh can be tried again. Each item change in
        /// the reply is applied to ItemMan before listeners are told.
        /// </summary>
        void OnRecvBountyMissionRefreshen(NetworkTask t)
        {
            isRefreshening = false;
            TaskBountyMissionRefresh task = t as TaskBountyMissionRefresh;
            if (task != null && task.IsAccpeted)
            {
                TaskBountyMissionRefresh.Result r = task.GetResult() as TaskBountyMissionRefresh.Result;
                cachedData.SetMissionItem(r.bountyMissions);
                cachedData.SetBountyMissionCanPlayCount(r.bountyMissionCount);
                cachedData.SetHaveUsedFreeRefreshenBountyMissionCount(r.freeRefreshenBountyMissionCount);
                if (r.changes != null)
                {
                    for (int j = 0; j < r.changes.Count; ++j)
                    {
                        Bean<ItemMan>.Instance.SynGCostOrBonusResultData(r.changes[j]);
                    }
                }
                UpdateShow();
            }
        }

        /// <summary>
        /// The count listeners are notified even when the result is null, as long as the task was
        /// accepted.
        /// </summary>
        void OnRecvBuyBountyMissionCount(NetworkTask t)
        {
            TaskBuySomething task = t as TaskBuySomething;
            if (task != null && task.IsAccpeted)
            {
                TaskBuySomething.Result r = task.GetResult() as TaskBuySomething.Result;
                if (r != null)
                {
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(r.cost);
                    cachedData.SynBountyMissionCount(r.bounty_mission_purchase_count, r.bounty_mission_count,
                        r.last_refresh_bounty_mission_time,
                        r.compensate_refresh_bounty_mission_time);
                }
                else
                {
                    LogMan.Crash("var r = task.GetResult() as TaskBuySomething.Result is null!");
                }
                UpdateBountyMissionCountShow();
            }
            else
            {
                LogMan.Crash("OnRecvBuyBountyMissionCount called but task != null && task.IsAccpeted !");
            }
        }

        /// <summary>
        /// Does nothing before login. At or above the cap, it tells the UI once that counting
        /// ended. Below the cap, it recomputes the offset; when the offset reaches 0 or less, it
        /// notifies the count listeners, checks the cap again and recomputes the offset before it
        /// reports to the UI.
        /// </summary>
        void OnTickSeconds()
        {
            if (!hasLogined)
            {
                return;
            }
            if (cachedData.hasPlayCount >= MaxCount)
            {
                if (isTimeCountingDown)
                {
                    isTimeCountingDown = false;
                    UpdateUITimeCountDown(true);
                }
                return;
            }
            else
            {
                bool isOver = false;
                isTimeCountingDown = true;
                timeOffset = GetTimeOffset();
                if (timeOffset <= 0)
                {
                    UpdateBountyMissionCountShow();
                    if (cachedData.hasPlayCount >= MaxCount)
                    {
                        isOver = true;
                    }
                    timeOffset = GetTimeOffset();
                }
                UpdateUITimeCountDown(isOver);
            }
        }

        /// <summary>
        /// The recover interval, minus the time since the last count refresh, minus the
        /// compensation time. For example, 3600 - (now - last = 1000) - 200 gives 2400. It returns
        /// 0 when the bounty config is absent.
        /// </summary>
        long GetTimeOffset()
        {
            if (Config.bountymissionconst == null)
            {
                return 0;
            }
            long res = Config.bountymissionconst.bounty_mission_recover_interval_seconds - (Bean<TimeMan>.Instance.Now - cachedData.lastBountyMissionPlayCountRefreshTime) - cachedData.bountyMissionTimeCountDownCompensateTime;
            return res;
        }

        /// <summary>
        /// Built once and cached. Later calls return the same list without reading the config
        /// again. Empty and duplicate icon paths are skipped.
        /// </summary>
        public List<string> GetPreLoadingTextureNames()
        {
            if (iconNames != null)
                return iconNames;
            iconNames = new List<string>();
            var allData = Config.ReadFullDict<ConfBountyMissionMainData>();
            foreach (var data in allData.Values)
                if (!iconNames.Contains(data.icon_path) && !string.IsNullOrEmpty(data.icon_path))
                    iconNames.Add(data.icon_path);
            return iconNames;
        }

        /// <summary>
        /// Returns the greater_than_value of the first RoleLevel condition. It returns 0 for a null
        /// array or when no RoleLevel condition exists.
        /// </summary>
        public static int GetContitionRoleLevel(ConfCleanoutCondition[] conditions)
        {
            int value = 0;
            for (int i = 0; conditions != null && i < conditions.Length; ++i)
            {
                if (conditions[i].contition_type == CleanoutConditionType.RoleLevel)
                {
                    return conditions[i].greater_than_value;
                }
            }
            return value;
        }
    }
    
}
