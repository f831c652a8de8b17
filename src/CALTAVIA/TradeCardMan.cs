/*
 * Runs the card trading feature on the client: each Commit method sends a network task through
 * CommitTask, and its paired Recv handler unwraps the accepted result through Recv. The handler
 * then updates the shared DataCardRun taken from DataRun in OnInit, along with counters on RoleMan
 * and item totals through ItemMan, and last raises the matching change events. OnInit must run
 * before any response arrives, because the handlers write into data. The rest of the class reads
 * ConfCardSchedule, ConfCardBonus and ConfCardExchangeGroup to decide which schedules are active,
 * how many system exchanges and how much time are left, and which cards belong together. Daily
 * counters are reset by an across-day action registered when config first loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANRAREL.Realm;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// Besides data, the only per-request state is cardBackPositionId, which links CommitCardBack
    /// to RecvCardBack.
    /// </summary>
    public class TradeCardMan : Bean<TradeCardMan>
    {
        /// <summary>
        /// Sent inside TaskCardShowInfo and read back as result.type; None means no
        /// OnFriendDataChange is raised for that response.
        /// </summary>
        public enum CardExchangeContentType
        {
            None,
            FRIEND,
            FACTION
        }
        
        public FFAction OnCardDataChanged;
        public FFAction OnCardShelvedDataChanged;
        /// <summary>
        /// Receives the PlayerId that RecvFriendCardShow builds from the roleId and serverId of the
        /// first returned entry.
        /// </summary>
        public FFAction<PlayerId> OnFriendShelvedDataChanged;
        /// <summary>
        /// Raised only by RecvFriendCardShowInfo, and only when the request carried a type other
        /// than None.
        /// </summary>
        public FFAction<List<GCardInfo>, CardExchangeContentType> OnFriendDataChange;
        /// <summary>
        /// Raised after a friend exchange and again by the across-day reset, once both daily
        /// counters are zeroed.
        /// </summary>
        public FFAction OnCardExchangeCountChanged;
        public FFAction OnCardExchangeRecordRecv;
        /// <summary>
        /// Raised first in RecvCardFriendExchange, before the count and card-data events.
        /// </summary>
        public FFAction OnFriendExhcangeSuccess;

        /// <summary>
        /// Returns the same reference as data, which stays null until OnInit has run.
        /// </summary>
        public DataCardRun CardData
        {
            get { return data; }
        }

        private DataCardRun data;
        /// <summary>
        /// Id returned by AddAcrossDayRefreshAction; OnConfigReload checks it so the daily reset is
        /// not registered a second time.
        /// </summary>
        private int refreshTimeActionUUID;
        public override void OnInit()
        {
            base.OnInit();
            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
            data = Singleton<DataRun>.Instance.cardData;
            Bean<NetworkMan>.Instance.AddBackgroundTask(
                BackgroundSingletonTask<BGTaskCardFriendExchangedNotify>.CreateInstance());
            // Each pushed notify raises the local daily friend-exchange count without a request;
            // the server value replaces it later in RecvCardShowInfo.
            BGTaskCardFriendExchangedNotify.Instance.OnFriendExchangeNotify += OnFriendEchangeNotify;
            Bean<UserMan>.Instance.OnRoleLoginSuccess += OnRoleLoginSuccess;
        }
        /// <summary>
        /// 切换角色
        /// </summary>
        public void OnRoleLoginSuccess(NetRoleData role)
        {
        }
        private void OnFriendEchangeNotify(CardFriendExchangeNotify notify)
        {
            if (notify != null)
            {
                // The count goes up by exactly one per non-null notify and is reset only by the
                // across-day action or overwritten by a show-info response.
                Bean<RoleMan>.Instance.CardFriendExchangeDailyCount++;
            }
        }
        
        /// <summary>
        /// Returns true at the first active schedule that still has system exchanges left and whose
        /// bonus costs are all covered by current item counts. GetScheduleSysExchangeCountLeft
        /// returns -1 for an uncapped schedule, and -1 is not 0, so uncapped schedules pass.
        /// Example: a cost {cost_id 5, cost_count 3} with 2 of item 5 held sets enough to false,
        /// and the loop moves on to the next schedule.
        /// </summary>
        public bool CheckBonusIsExchange()
        {
            var scheduels = Config.ReadFullDict<ConfCardSchedule>().Values;
            foreach (var schedule in scheduels)
            {
                // Reset for each schedule so that a shortfall in one schedule does not carry into
                // the next.
                var enough = true;
                if (IsScheduleActived(schedule) && GetScheduleSysExchangeCountLeft(schedule)!=0)
                {
                    var bonus = Config.Get<ConfCardBonus>(schedule.bonus_id);
                    // Skips an active schedule whose bonus or cost list is missing, so a later
                    // schedule that could be paid for is still checked.
                    if (null == bonus || null == bonus.costs) continue;
                    // An empty costs array leaves enough true, so such a schedule counts as
                    // affordable.
                    for (var i = 0; i < bonus.costs.Length; ++i)
                    {
                        if (Bean<ItemMan>.Instance.GetItemCountByID(bonus.costs[i].cost_id) < bonus.costs[i].cost_count)
                        {
                            enough = false;
                            break;
                        }
                    }

                    if (enough)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        #region 闲置卡牌

        /// <summary>
        /// 获取所有闲置卡牌信息
        /// </summary>
        public void CommitCardHistoryInfo()
        {
            CommitTask<TaskCardHistoryInfo>(new TaskCardHistoryInfo(), RecvCardHistoryInfo);
        }

        public void RecvCardHistoryInfo(NetworkTask t)
        {
            var result = Recv<TaskCardHistoryInfo, TaskCardHistoryInfo.Result>(t);
            if (null == result) return;
            // Replaces the history in data with the server list before listeners are told.
            data.ToDataHistoryInfo(result.HistoryInfos);
            if(null!= OnCardExchangeRecordRecv) OnCardExchangeRecordRecv();
        }
        #endregion

        #region 交换卡牌

        /// <summary>
        /// 请求平台交换
        /// </summary>
        public void CommitCardFriendExchange(int scheduleId,long card_uuid,PlayerId playerId,int position,int card_id,int exchangeGroupId,int exchangeScheduleId)
        {
            CommitTask<TaskCardFriendExchange>(new TaskCardFriendExchange
                (scheduleId,card_uuid,playerId,position,card_id,exchangeGroupId,exchangeScheduleId), RecvCardFriendExchange);
        }
        
        public void RecvCardFriendExchange(NetworkTask t)
        {
            // The steps run in this order: sync the item cost or bonus, ask again for the
            // partner's showcase, store the server's total exchange count, add one to task
            // progress, then raise events.
            var result = Recv<TaskCardFriendExchange, TaskCardFriendExchange.Result>(t);
            if (null == result) return;
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.CostOrBonus);
            
            // Calls the single-PlayerId overload, so the reply goes to RecvFriendCardShow and
            // updates only that partner's shelf data.
            CommitFriendCardShowInfo(result.PlayerId);
            // Takes the server's total and does not add to the local value, so repeated responses
            // cannot double-count.
            Bean<RoleMan>.Instance.CardExchangeCount = result.ExchangeCount;

            //完美交换好友 更新任务值
            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CARD_FRIEND_EXCHANGE_NUM, 0, 1);

            if (null != OnFriendExhcangeSuccess) OnFriendExhcangeSuccess();
            if(null!=OnCardExchangeCountChanged) OnCardExchangeCountChanged();
            if(null!=OnCardDataChanged) OnCardDataChanged();
        }
        

        #endregion

        #region 卡牌展示

        /// <summary>
        /// -1 means no take-back is pending. Only one position is held: a second CommitCardBack
        /// before the reply overwrites it, and the first accepted reply clears it to -1.
        /// </summary>
        private int cardBackPositionId = -1;
        /// <summary>
        /// 取消展示
        /// </summary>
        public void CommitCardBack(int positionId)
        {
            // Saved before the send because RecvCardBack reads no position from the result and
            // relies on this field to know which shelf slot to update.
            cardBackPositionId = positionId;
            CommitTask<TaskCardBack>(new TaskCardBack(positionId), RecvCardBack);
        }

        public void RecvCardBack(NetworkTask t)
        {
            var result = Recv<TaskCardBack, TaskCardBack.Result>(t);
            if (null == result) return;
            // A reply that comes when no position is pending still syncs items and raises events,
            // but changes no shelf data.
            if (-1 != cardBackPositionId)
            {
                data.SetShelvedData(cardBackPositionId);
                cardBackPositionId = -1;
            }

            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.CostOrBonus);
            
            if(null!=OnCardShelvedDataChanged) OnCardShelvedDataChanged();
            if(null!=OnCardDataChanged) OnCardDataChanged();
        }


        /// <summary>
        /// 展示
        /// </summary>
        public void CommitCardShow(int scheduleId, long cardUuid,int positionId)
        {
            CommitTask<TaskCardShow>(new TaskCardShow(scheduleId, cardUuid,positionId), RecvCardShow);
        }

        public void RecvCardShow(NetworkTask t)
        {
            var result = Recv<TaskCardShow, TaskCardShow.Result>(t);
            if (null == result) return;
            // Unlike a take-back, a show takes the shelf state from the server's returned Infos,
            // so no local field is needed.
            data.SetShelvedData(result.Infos);
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.CostOrBonus);

            if (null != OnCardShelvedDataChanged) OnCardShelvedDataChanged();
            if (null!=OnCardDataChanged) OnCardDataChanged();
        }
        
        
        /// <summary>
        /// The default None still stores the friends' card data but suppresses OnFriendDataChange.
        /// </summary>
        public void CommitFriendCardShowInfo(List<PlayerId> list, CardExchangeContentType type = CardExchangeContentType.None)
        {
            CommitTask<TaskCardShowInfo>(new TaskCardShowInfo(list,type), RecvFriendCardShowInfo);
        }

        public void RecvFriendCardShowInfo(NetworkTask t)
        {
            var result = Recv<TaskCardShowInfo, TaskCardShowInfo.Result>(t);
            if (null == result) return;
            // Runs whatever the type, so data is updated even when no listener is notified.
            data.SetFriendsCardData(result.cardInfos);
            if(result.type!=CardExchangeContentType.None&&null!=OnFriendDataChange)
                OnFriendDataChange.Invoke(result.cardInfos,result.type);
        }

        /// <summary>
        /// Sends the same task type as the list overload but routes the reply to
        /// RecvFriendCardShow, which stores the result per player instead of as a whole list.
        /// </summary>
        public void CommitFriendCardShowInfo(PlayerId playerId)
        {
            var playerIds = new List<PlayerId>();
            playerIds.Add(playerId);
            CommitTask<TaskCardShowInfo>(new TaskCardShowInfo(playerIds,CardExchangeContentType.None), RecvFriendCardShow);
        }

        public void RecvFriendCardShow(NetworkTask t)
        {
            var result = Recv<TaskCardShowInfo, TaskCardShowInfo.Result>(t);
            if (null == result) return;
            // Only the first entry is used, since the request named exactly one player; an empty
            // reply changes nothing and raises no event.
            if (result.cardInfos != null && result.cardInfos.Count > 0)
            {
                var playerId = NetDataUtil.ToPlayerId(result.cardInfos[0].roleId, result.cardInfos[0].serverId);
                data.SetFriendCardData(playerId,result.cardInfos[0].infoMap);
                if(null!=OnFriendShelvedDataChanged) OnFriendShelvedDataChanged(playerId);
            }
            
        }

        /// <summary>
        /// Sends the same request as the single-player friend overload, but RecvCardShowInfo writes
        /// the first entry into the shelved data instead of per-friend data.
        /// </summary>
        public void CommitCardShowInfo(PlayerId playerId)
        {
            var playerIds = new List<PlayerId>();
            playerIds.Add(playerId);
            CommitTask<TaskCardShowInfo>(new TaskCardShowInfo(playerIds,CardExchangeContentType.None), RecvCardShowInfo);
        }

        public void RecvCardShowInfo(NetworkTask t)
        {
            var result = Recv<TaskCardShowInfo, TaskCardShowInfo.Result>(t);
            if (null == result) return;
            if (result.cardInfos != null && result.cardInfos.Count > 0)
            {
                data.SetShelvedData(result.cardInfos[0].infoMap);
                // Replaces the count that OnFriendEchangeNotify raised locally with the server's
                // figure.
                Bean<RoleMan>.Instance.CardFriendExchangeDailyCount = result.cardIsExchangedCount;
                if(null!=OnCardShelvedDataChanged) OnCardShelvedDataChanged();
            }
        }
        #endregion

        #region 系统交换

        /// <summary>
        /// 请求全服卡牌交换
        /// </summary>
        public void CommitCardExchange(int scheduleId)
        {
            CommitTask<TaskCardSystemExchange>(new TaskCardSystemExchange(scheduleId), RecvCardExchange);
        }

        public void RecvCardExchange(NetworkTask t)
        {
            var result = Recv<TaskCardSystemExchange, TaskCardSystemExchange.Result>(t);
            if (null == result) return;
            // Calls OnGetGCostOrBonusResult, while the other handlers here call
            // SynGCostOrBonusResultData.
            Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(result.CostOrBonus);
            OnScheduleSysExchangeSuccess(result.scheduleId,result.exchangeCount);
            if(null!=OnCardDataChanged) OnCardDataChanged();
        }

        /// <summary>
        /// Stores the server's running total for the schedule and does not add to it. The
        /// dictionary is created on first use. Example: scheduleId 7 with totalCount 3 leaves the
        /// entry 7 → 3, whatever was stored before.
        /// </summary>
        void OnScheduleSysExchangeSuccess(int scheduleId,int totalCount)
        {
            if (null == Bean<RoleMan>.Instance.CardSysExchangeCounts)
                Bean<RoleMan>.Instance.CardSysExchangeCounts = new Dictionary<int, int>();
            if (Bean<RoleMan>.Instance.CardSysExchangeCounts.ContainsKey(scheduleId))
            {
                Bean<RoleMan>.Instance.CardSysExchangeCounts[scheduleId] = totalCount;
            }
            else
            {
                Bean<RoleMan>.Instance.CardSysExchangeCounts.Add(scheduleId, totalCount);
            }
        }
       

        /// <summary>
        /// Returns -1 for a null schedule or one with max_sys_exchange_count_perday ≤ 0, meaning
        /// uncapped; otherwise it returns the cap minus the recorded total. Example: a cap of 5
        /// with 3 recorded returns 2, and a cap of 5 with no entry returns 5. The result goes below
        /// zero if the recorded total is more than the cap.
        /// </summary>
        public int GetScheduleSysExchangeCountLeft(ConfCardSchedule scheduleConf)
        {
            if (null != scheduleConf && scheduleConf.max_sys_exchange_count_perday > 0)
            {
                int count = 0;
                if (null != Bean<RoleMan>.Instance.CardSysExchangeCounts &&
                    Bean<RoleMan>.Instance.CardSysExchangeCounts.TryGetValue(scheduleConf.id, out count))
                {
                    return scheduleConf.max_sys_exchange_count_perday - count;
                }

                return scheduleConf.max_sys_exchange_count_perday;
            }

            return -1;
        }
        #endregion


        #region Private

        #region Config

        private void OnConfigLoad()
        {
            // The action zeroes both daily counters and raises OnCardExchangeCountChanged; the id
            // is kept so OnConfigReload can detect it.
            refreshTimeActionUUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction((int uid) =>
            {
                Bean<RoleMan>.Instance.CardExchangeCount = 0;
                Bean<RoleMan>.Instance.CardFriendExchangeDailyCount = 0;
                if (null != OnCardExchangeCountChanged) OnCardExchangeCountChanged();
            }, false);
        }

        private void OnConfigReload()
        {
            // Registers the same reset again only when TimeMan no longer holds the saved id, so a
            // reload never adds a second action.
            if (!Bean<TimeMan>.Instance.IsContainAcrossDayRefreshAction(refreshTimeActionUUID))
            {
                refreshTimeActionUUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction((int uid) =>
                {
                    Bean<RoleMan>.Instance.CardExchangeCount = 0;
                    Bean<RoleMan>.Instance.CardFriendExchangeDailyCount = 0;
                    if (null != OnCardExchangeCountChanged) OnCardExchangeCountChanged();
                }, false);
            }
        }

        private void OnConfigLoadOrReload(bool isFirstLoad)
        {
            if (isFirstLoad)
                OnConfigLoad();
            else
                OnConfigReload();
        }

        #endregion

        #region CommitNetTask Commit->Response

        /// <summary>
        /// 请求Task
        /// </summary>
        private void CommitTask<T>(T task, Action<NetworkTask> callback) where T : NetworkCommitTask
        {
            // A null task is dropped without a call. The callback is attached before SyncCommit so
            // that it is in place when the task finishes.
            if (null != task)
            {
                task.OnFinish(callback);
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
        }

        /// <summary>
        /// 接收响应 Response
        /// </summary>
        private T2 Recv<T1, T2>(NetworkTask t) where T1 : NetworkCommitTask where T2 : class
        {
            // Returns null when the task is not a T1, was not accepted, or has a result that is
            // not a T2. Every handler returns early on null, so a rejected request changes no
            // state and raises no event.
            var task = t as T1;
            if (null == task || false == task.IsAccpeted)
                return null;
            return task.GetResult() as T2;
        }

        #endregion

        #endregion
        
        /// <summary>
        /// 获取配置表active_item_id对应 正在活动的CardScheduleModel
        /// </summary>
        public int[] GetActiveScheduleItemIds(int itemid)
        {
            // Returns the cost item ids from the bonus of the first active schedule that lists
            // itemid as a cost, or null when there is no such schedule or bonus.
            var schedule = GetActivedCardScheduleByItemId(itemid);
            if (null != schedule)
            {
                var bonus = Config.Get<ConfCardBonus>(schedule.bonus_id);
                if (null != bonus)
                {
                    var ids = new int[bonus.costs.Length];
                    for (int i = 0; i < ids.Length; i++)
                    {
                        ids[i] = bonus.costs[i].cost_id;
                    }
                    return ids;
                }
            }

            return null;
        }


        /// <summary>
        /// 获取可跨界置换的物品 用于界面展示提示
        /// </summary>
        public TempHashSet<int> GetCardFriendChangeCandidates(int itemId)
        {
            // Collects the other items of every exchange group that contains itemId, keeping only
            // those that are costs of some active schedule. itemId itself is never added.
            var groups = Config.ReadFullDict<ConfCardExchangeGroup>().Values;
            var enumgroup = groups.GetEnumerator();
            var hashSet = TempHashSet<int>.Alloc();
            while (enumgroup.MoveNext())
            {
                var group = enumgroup.Current;
                if (group != null && group.item_ids.Contains(itemId))
                {
                    foreach (var item in group.item_ids)
                    {
                        if (itemId != item && GetActivedCardScheduleByItemId(item) != null)
                        {
                            hashSet.Add(item);
                        }
                    }
                }
            }
            return hashSet;
        }

        /// <summary>
        /// 获取物品卡片id对应的系统交换的CardScheduleModel
        /// </summary>
        public ConfCardSchedule GetActivedCardScheduleByItemId(int itemId)
        {
            // Returns the first match in dictionary enumeration order, so when two active
            // schedules share a cost item, only one of them is found.
            var dicts = Config.ReadFullDict<ConfCardSchedule>();
            var enumerator = dicts.Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var info = enumerator.Current;
                if (info != null && IsScheduleActived(info))
                {
                    var bonus = Config.Get<ConfCardBonus>(info.bonus_id);
                    if (null != bonus && -1 != bonus.costs.FindIndex(x => x.cost_id == itemId))
                    {
                        return info;
                    }
                }
            }

            return null;
        }

        public bool IsScheduleActived(ConfCardSchedule schedule)
        {
            if (null == schedule)
                return false;
            // Returns before the switch, so the Permanent case below only breaks and is never the
            // path taken.
            if (schedule.type == ConfCardSchedule.ScheduleType.Permanent)
                return true;
            switch (schedule.type)
            {
                case ConfCardSchedule.ScheduleType.Permanent:
                    break;
                case ConfCardSchedule.ScheduleType.FixedTime:
                    var startSec = Bean<TimeMan>.Instance.ServerUtcTime(schedule.start_time);
                    // A start time that gives ≤ 0 leaves the switch and falls through to return
                    // true, as does an end time ≤ 0 with no upper bound. Both bounds are strict.
                    if (startSec > 0)
                    {
                        var endSec = Bean<TimeMan>.Instance.ServerUtcTime(schedule.end_time);
                        var now = Bean<TimeMan>.Instance.Now;
                        if (endSec > 0)
                        {
                            return startSec < now && now < endSec;
                        }
                        else
                        {
                            return startSec < now;
                        }
                    }
                    break;
                case ConfCardSchedule.ScheduleType.OpenServerTimeSpan:
                    var serverStartSec = Bean<RoleMan>.Instance.GetOpenServerTime();
                    // Offsets are added to the open-server time. Example: opened at 1000 with
                    // spans of 3600 and 7200 gives active only while 4600 < now < 8200.
                    var ret_begin = schedule.after_server_open_start.Seconds + serverStartSec;
                    var ret_end = schedule.after_server_open_end.Seconds + serverStartSec;
                    var curTime = Bean<TimeMan>.Instance.Now;
                    return ret_begin < curTime && ret_end > curTime;
                case ConfCardSchedule.ScheduleType.OpenServerDay:
                    // Counting starts from the beginning of the opening day. Example: day_start 1
                    // and day_end 3 cover from the start of the next day until the start of the
                    // third day after it, with both bounds exclusive.
                    var openServerBegin = Bean<TimeMan>.Instance.BeginningOfDay(Bean<RoleMan>.Instance.GetOpenServerTime());
                    var startSev = openServerBegin + schedule.after_server_open_day_start * TimeUtil.TotalSecondsPreDay;
                    var endSev = openServerBegin + schedule.after_server_open_day_end * TimeUtil.TotalSecondsPreDay;
                    var now2 = Bean<TimeMan>.Instance.Now;
                    return startSev < now2 && endSev > now2;
            }

            // Reached for a FixedTime schedule with no valid start and for any type not listed,
            // which counts as active.
            return true;
        }

        /// <summary>
        /// 获取主界面右上角 正在活动的 卡牌兑换类型
        /// </summary>
        public ConfCardSchedule GetMostSignificanceActivedSchedule(bool includeNotShowInMainTown)
        {
            // Picks, among active schedules that are either flagged showatmaintowntopright or
            // admitted by includeNotShowInMainTown, the one with the highest weight, breaking ties
            // by the lowest id. Example: weights 5 (id 3), 5 (id 1) and 2 return id 1.
            var scheduleConfs = Config.ReadFullDict<ConfCardSchedule>().Values;
            var enumerator = scheduleConfs.GetEnumerator();
            using (var list = TempList<ConfCardSchedule>.Alloc())
            {
                while (enumerator.MoveNext())
                {
                    var conf = enumerator.Current;
                    if (null == conf) continue;
                    if (false == IsScheduleActived(conf)) continue;
                    if (includeNotShowInMainTown || conf.showatmaintowntopright)
                    {
                        list.Add(conf);
                    }
                }

                list.Sort((ConfCardSchedule left, ConfCardSchedule right) =>
                {
                    if (left.weight != right.weight)
                        return right.weight.CompareTo(left.weight);
                    return left.id.CompareTo(right.id);
                });
                // Returns a config object rather than a list slot, so it stays valid after the
                // temporary list is disposed.
                if (list.Count > 0) return list[0];
            }
            return null;
        }

        /// <summary>
        /// 获取当前配置剩余时间
        /// 1.无过期时间 无剩余时间 返回0
        /// 2.走得到此方法则必定在活动中 不会追"LIFETIME_IS_UP"错误，无错误，仍在活动中则返回0后续验证
        /// </summary>
        public long GetScheduleTimeLeft(ConfCardSchedule schedule)
        {
            // Permanent returns 0; the others return the end time minus now in the same units as
            // TimeMan.Now, which is negative once the end has passed. A null schedule returns -1,
            // and an unknown type throws.
            if (schedule != null)
            {
                switch (schedule.type)
                {
                    case ConfCardSchedule.ScheduleType.Permanent:
                        return 0;
                    case ConfCardSchedule.ScheduleType.FixedTime:
                        return Bean<TimeMan>.Instance.ServerUtcTime(schedule.end_time) - Bean<TimeMan>.Instance.Now;
                    case ConfCardSchedule.ScheduleType.OpenServerTimeSpan:
                        var serverStartSec = Bean<RoleMan>.Instance.GetOpenServerTime();
                        var ret_end = schedule.after_server_open_end.Seconds + serverStartSec;
                        var curTime = Bean<TimeMan>.Instance.Now;
                        return ret_end - curTime;
                    case ConfCardSchedule.ScheduleType.OpenServerDay:
                        var openServerBegin =
                            Bean<TimeMan>.Instance.BeginningOfDay(Bean<RoleMan>.Instance.GetOpenServerTime());
                        var endSev = openServerBegin +
                                     schedule.after_server_open_day_end * TimeUtil.TotalSecondsPreDay;
                        var now2 = Bean<TimeMan>.Instance.Now;
                        return endSev - now2;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            return -1;
        }

        /// <summary>
        /// 获取两张卡对应的组合 组合可以无限累计升级
        /// </summary>
        public int GetExchangeGroupId(int id1, int id2)
        {
            // Returns the id of the first group whose item_ids contain both ids, or 0 when no
            // group does. When id1 equals id2, a single match sets both flags.
            var list = Config.ReadFullDict<ConfCardExchangeGroup>().Values.GetEnumerator();
            var cond1 = false;
            var cond2 = false;
            while (list.MoveNext())
            {
                // Cleared per group so that the two ids are only counted together when they come
                // from the same group.
                cond1 = cond2 = false;
                var schedule = list.Current;
                for (var i = 0; i < schedule.item_ids.Length; i++)
                {
                    if (schedule.item_ids[i] == id1) cond1 = true;
                    if (schedule.item_ids[i] == id2) cond2 = true;
                    // Checked inside the inner loop so the group is returned as soon as both ids
                    // have been seen, without scanning the rest of item_ids.
                    if (cond1 & cond2) return schedule.id;
                }
            }

            return 0;
        }
    }
}
