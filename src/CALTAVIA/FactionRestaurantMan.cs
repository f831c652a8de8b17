/*
 * Drives the client side of the faction restaurant: eating the daily feast, sitting down,
 * summoning, inviting others through world chat, and keeping seat and message state in the shared
 * restaurant run data. Requests are sent as NetworkMan tasks, and their completion handlers sync
 * rewards and costs. Seat replies are handed to PushSeats, which rebuilds the whole seat array
 * each time before working out the waiting and seated state. OnInit registers the background ready
 * task and the version-sync units. A day-change action is added at login and removed at logout; it
 * clears the known-feast mark and compares the eaten-today state. UI code listens through the
 * FFAction fields.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;
using UnityEngine;

namespace CALTAVIA
{
    /// <summary>
    /// OnInit binds data to the shared run object; members that read data need it to have run.
    /// </summary>
    public class FactionRestaurantMan : Bean<FactionRestaurantMan>
    {
        /// <summary>
        /// Compared with TimeMan.Now; the initial 0 lets the first invite pass the cooldown check.
        /// </summary>
        long nextInviteTime = 0;//下一次允许邀请的时间

        /// <summary>
        /// Captured from the run data the first time TrackEatStatusChanged runs.
        /// </summary>
        bool? hasEatenFeastToday = null; //是否吃过今天的免费大餐
        DataFactionRestaurantRun data;
        /// <summary>
        /// ID of the day-change action, kept so OnLogout can remove it.
        /// </summary>
        int timeActionID = 0;

        public FFAction OnSeatChanged;
        public FFAction OnSitStatusChanged;
        public FFAction OnMessageBoxChanged;
        public FFAction OnFeastStateChanged;
        public FFAction OnHasEatenFeastTodayChanged;
        public FFAction OnRestaurantStateChanged;

        #region action
        /// <summary>
        /// Only sends the request; all local updates happen in OnEatResponse.
        /// </summary>
        public void Eat()
        {
            TaskEat task = new TaskEat();
            task.OnFinish(OnEatResponse);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void OnEatResponse(NetworkTask t)
        {
            TaskEat task = t as TaskEat;
            // Only an accepted task updates rewards, objective progress, the last-eat time and the
            // feast count; otherwise the state is left as it was.
            if (task != null && task.IsAccpeted)
            {
                TaskEat.Result result = task.GetResult() as TaskEat.Result;   //吃东西结果
                ShowReward(result.reward);
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_RESTAURANT_EAT, 0, 1);  //公会食堂
                // The last-eat time is set locally from TimeMan.Now rather than read from the
                // reply.
                Bean<RoleMan>.Instance.GetRole().last_eat_feast_time = Bean<TimeMan>.Instance.Now;
                RefreshFeastState(0);   //吃大餐次数归零
                RefreshSeats(); //自己之前使用免费午餐则需刷新
            }
        }

        /// <summary>
        /// A decent member sends the faction badge and anyone else sends badge 0, encoded by
        /// NetDataUtil. No completion handler is attached, so the seat state changes only through
        /// later seat updates.
        /// </summary>
        public void Sit(int index)
        {
            int badge = 0;
            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                badge = Bean<LocalUserFactionMan>.Instance.MyFaction.Badge;
            }
            LANRAREL.Common.Octets octets = NetDataUtil.ToFactionBadgeOctetsData(badge);
            TaskSitDown task = new TaskSitDown(index, octets);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Returns false without sending while the cooldown runs. Otherwise the next allowed time
        /// is set before sending, so the cooldown starts regardless of what the chat send does.
        /// Example: now 1000 and cooldown 60 means calls before 1060 return false.
        /// </summary>
        public bool Invite()
        {
            long now = Bean<TimeMan>.Instance.Now;
            if (now < nextInviteTime)
                return false;

            nextInviteTime = Bean<TimeMan>.Instance.Now + Config.factionrestaurantconst.invite_cooldown;

            long factionId = Bean<LocalUserFactionMan>.Instance.MyFaction.Uuid;
            string roleName = Bean<RoleMan>.Instance.GetRole().name;
            // The hyperlink parameters are the faction UUID and the inviter's role name, in that
            // order; the chat item also stores the hyperlink text and the name.
            string hyperlinkText = VirtualUIMan.StringFormatChatHyperlinkParameters(ELabelHyperlinkType.FactionRestaurant, new List<object> { factionId, roleName });
            string chatText = Locale.L("ui.faction.chat.invite", hyperlinkText, roleName);
            BaseChatItemData itemData = BaseChatItemData.Create(ChatChannel.WORLD, chatText, BaseChatItemData.ChatContentType.FactionRestaurantInvite8, new List<string> { hyperlinkText, roleName });
            Bean<ChatMan>.Instance.SendPublicChat(itemData);

            return true;
        }

        /// <summary>
        /// Uses the same badge encoding as Sit; the reply's costs are synced in OnSummonResponse.
        /// </summary>
        public void Summon()
        {
            int badge = 0;
            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                badge = Bean<LocalUserFactionMan>.Instance.MyFaction.Badge;
            }
            LANRAREL.Common.Octets octets = NetDataUtil.ToFactionBadgeOctetsData(badge);
            TaskRestaurantSummon task = new TaskRestaurantSummon(octets);
            task.OnFinish(OnSummonResponse);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void OnSummonResponse(NetworkTask t)
        {
            TaskRestaurantSummon task = t as TaskRestaurantSummon;
            if (task != null && task.IsAccpeted)
            {
                TaskRestaurantSummon.Result result = task.GetResult() as TaskRestaurantSummon.Result;

                // Each cost entry of the result is synced to items separately.
                for (int i = 0; i < result.cost.Count; ++i)
                {
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.cost[i]);
                }
            }
        }

        /// <summary>
        /// Requests the full seat list; an accepted reply is passed to PushSeats.
        /// </summary>
        private void UpdateSeatStatus()
        {
            TaskGetRestaurantSeat task = new TaskGetRestaurantSeat();
            task.OnFinish(OnGetSeatStatus);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void OnGetSeatStatus(NetworkTask t)
        {
            TaskGetRestaurantSeat task = t as TaskGetRestaurantSeat;
            if (task != null && task.IsAccpeted)
            {
                TaskGetRestaurantSeat.Result result = task.GetResult() as TaskGetRestaurantSeat.Result;

                PushSeats(result.seats);
            }
        }

        /// <summary>
        /// Requests the message board; an accepted reply is read from the receive protocol rather
        /// than from a task result.
        /// </summary>
        private void GetMessage()
        {
            TaskGetRestaurantMessage task = new TaskGetRestaurantMessage();
            task.OnFinish(OnGetMessage);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void OnGetMessage(NetworkTask t)
        {
            TaskGetRestaurantMessage task = t as TaskGetRestaurantMessage;
            if (task != null && task.IsAccpeted)
            {
                FactionRestaurantMessagesGet_Re messages = task.ReceiveProtocol as FactionRestaurantMessagesGet_Re;

                RefreshMessages(messages.messages);
            }
        }
        #endregion

        #region refresh

        /// <summary>
        /// Version sync and the background ready task are registered once here, while the
        /// day-change action follows login and logout.
        /// </summary>
        public override void OnInit()
        {
            data = Singleton<DataRun>.Instance.factionRestaurant;

            AddVersionListener();

            Bean<UserMan>.Instance.OnRoleLoginSuccess += OnRoleLogin;
            Bean<UserMan>.Instance.OnUserLogout += OnLogout;

            Bean<LocalUserFactionMan>.Instance.FetchedRoleData += OnFetchedRoleData;    // 玩家请求过公会数据   这个会导致吃大餐次数刷新
            Bean<LocalUserFactionMan>.Instance.GainedMembership += OnGainedMembership;  // 玩家进入公会
        }

        private void AddVersionListener()
        {
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionRestaurantReady>.CreateInstance());

            VersionSyncFactionRestaurantMessage messageSyncUnit = new VersionSyncFactionRestaurantMessage();
            Bean<VersionSyncMan>.Instance.RegisterUnit(messageSyncUnit);
            VersionSyncFactionRestaurantSeat seatSyncUnit = new VersionSyncFactionRestaurantSeat();
            Bean<VersionSyncMan>.Instance.RegisterUnit(seatSyncUnit);
        }

        void OnRoleLogin(NetRoleData roleData)
        {
            AddTimeListener();
        }

        private void AddTimeListener()
        {
            timeActionID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction(OnFeastRefresh, false);
        }

        private void OnLogout()
        {
            Bean<TimeMan>.Instance.RemoveAcrossDayRefreshAction(timeActionID);
        }

        /// <summary>
        /// Overwrites the role's feast count and last feast time with the fetched faction values;
        /// null args or a null restaurant part leave them untouched.
        /// </summary>
        void OnFetchedRoleData(object sender, FactionRoleEventArgs e)
        {
            if (e == null || e.Restaurant == null)
            {
                return;
            }

            LogMan.DebugLog(string.Format("公会餐厅：上线重取公会导致更新玩家[{0}] 大餐数量[{1}->{2}]", Bean<RoleMan>.Instance.RoleId, Bean<RoleMan>.Instance.GetRole().faction_restaurant_feast, e.Restaurant.FeastStatus));

            Singleton<DataRun>.Instance.role.faction_restaurant_feast = e.Restaurant.FeastStatus;
            Singleton<DataRun>.Instance.role.last_eat_feast_time = e.Restaurant.LastFeastTime;
        }

        void OnGainedMembership()
        {
            UpdateSeatStatus();
        }

        /// <summary>
        /// Runs on day change. Without a faction nothing happens. Otherwise the restaurant's
        /// known-feast mark is cleared (OnShow sets it again) and the eaten-today state is
        /// compared.
        /// </summary>
        private void OnFeastRefresh(int uid)
        {
            DataFaction myFaction = Bean<LocalUserFactionMan>.Instance.MyFaction;
            if (myFaction == null)
                return;
            DataFactionFacilityRestaurant restaurant = myFaction.Facilities.Restaurant as DataFactionFacilityRestaurant;
            if (restaurant != null)
                restaurant.SetKnownFeast(false);
            TrackEatStatusChanged();
        }

        /// <summary>
        /// The first call stores the current value, so its comparison is equal and no event fires.
        /// Later calls fire OnHasEatenFeastTodayChanged whenever the current value differs from the
        /// stored one.
        /// </summary>
        private void TrackEatStatusChanged()
        {
            DataFactionRestaurantRun data = Singleton<DataRun>.Instance.factionRestaurant;
            if (!hasEatenFeastToday.HasValue)
            {
                hasEatenFeastToday = data.HasEatenFeastToday;
            }
            if (hasEatenFeastToday != data.HasEatenFeastToday)
            {
                if (OnHasEatenFeastTodayChanged != null)
                    OnHasEatenFeastTodayChanged();
            }
        }

        /// <summary>
        /// Refreshes messages each time the restaurant is shown, and for decent members marks the
        /// feast as known.
        /// </summary>
        public void OnShow()
        {
            GetMessage();

            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
            {
                (Bean<LocalUserFactionMan>.Instance.MyFaction.Facilities.Restaurant as DataFactionFacilityRestaurant).SetKnownFeast(true); //标记已知
            }
        }

        public void RefreshMessages(List<GFactionRestaurantMessage> result)
        {
            DataFactionRestaurantRun data = Singleton<DataRun>.Instance.factionRestaurant;
            data.FillMessage(result);
            if (OnMessageBoxChanged != null) OnMessageBoxChanged();
        }

        /// <summary>
        /// Every slot is cleared first, so seats absent from seatList end up empty. The array is
        /// then filled, and the sat-down, pooled-table and waiting states are checked in that order
        /// before seat listeners are told.
        /// </summary>
        public void PushSeats(List<GFactionRestaurantSeat> seatList)
        {
            if(data == null)
            {
                // A null run object is logged as a crash and the update is dropped.
                LogMan.Crash("DataRun.Instance.factionRestaurant 为空");
                return;
            }

            // 清空
            for (int i = 0; i < data.SeatList.Length; ++i)
            {
                data.SeatList[i] = null;
            }

            // Set by UpdateSeatsData when any incoming seat belongs to the local role.
            bool foundMySeat = false;
            // 填充
            UpdateSeatsData(seatList, ref foundMySeat);

            // 状态变更：被服务员分配了座位
            CheckIfSatDown();

            // 状态变更：座位全满，自动退订座位
            CheckIfPooledTable(foundMySeat);

            // 检查坐下状态
            CheckIfSitStatusChanged(foundMySeat);

            DispatchIfSeatChanged();
        }

        /// <summary>
        /// Seat changes are not announced while the run data reports a feast.
        /// </summary>
        private void DispatchIfSeatChanged()
        {
            if (OnSeatChanged != null && !data.HasFeast)
                OnSeatChanged();
        }

        /// <summary>
        /// isWaiting is meant to be the opposite of foundMySeat, so when the two are equal it is
        /// flipped and listeners are told. Example: waiting is true and my seat is found, so
        /// waiting becomes false; the restaurant event fires, and the sit event fires only without
        /// a feast.
        /// </summary>
        private void CheckIfSitStatusChanged(bool foundMySeat)
        {
            if (data.isWaiting == foundMySeat)
            {
                data.isWaiting = !foundMySeat;
                if (OnSitStatusChanged != null && !data.HasFeast)
                    OnSitStatusChanged();
                if (OnRestaurantStateChanged != null)
                    OnRestaurantStateChanged();
            }
        }

        private void CheckIfPooledTable(bool foundMySeat)
        {
            if (data != null && !data.isWaiting && !foundMySeat && data.HasEatenFeastToday)
            {
                Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L("ui.restaurant.pool.complete"));
            }
        }

        /// <summary>
        /// Also uses the previous isWaiting value, and it only ever sets sat-down to true.
        /// </summary>
        private void CheckIfSatDown()
        {
            // A decent member who is not waiting or has eaten today is marked as seated.
            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction && (!data.isWaiting || data.HasEatenFeastToday))
            {
                (Bean<LocalUserFactionMan>.Instance.MyFaction.Facilities.Restaurant as DataFactionFacilityRestaurant).SetSatDown(true);
            }
        }

        /// <summary>
        /// Each incoming seat is written at its own index; an index at or beyond the array length
        /// is logged and skipped.
        /// </summary>
        private void UpdateSeatsData(List<GFactionRestaurantSeat> seatList, ref bool foundMySeat)
        {
            for (int i = 0; i < seatList.Count; ++i)
            {
                int index = seatList[i].index;
                if (index < data.SeatList.Length)
                {
                    //检查新来的是不是默认的坐法——纠正就坐状态
                    DataFactionSeat seat = data.SeatList[seatList[i].index];
                    GFactionRestaurantSeat seatData = seatList[i];
                    // A slot already holding the same role is kept, so a repeated entry for an
                    // index leaves the first copy, and that repeat does not set foundMySeat.
                    if (seat != null && seat.info.roleid == seatData.info.roleid)
                    {
                        continue;
                    }
                    data.SeatList[seatList[i].index] = NetDataUtil.ToDataFactionSeat(seatList[i]); //先占位置
                    // 状态变更：我入座了
                    if (seatList[i].info.roleid == Bean<RoleMan>.Instance.RoleId)
                    {
                        foundMySeat = true;
                    }
                }
                else
                {
                    LogMan.Error("服务器传送的餐桌座位号[{0}]超过了座位数[{1}]", index, data.SeatList.Length);
                }
            }
        }
        
        /// <summary>
        /// Re-announces sit and seat state without any data change; unlike DispatchIfSeatChanged,
        /// it fires even while a feast is on.
        /// </summary>
        public void RefreshSeats()
        {
            if (OnSitStatusChanged != null) OnSitStatusChanged();
            if (OnSeatChanged != null) OnSeatChanged();
        }

        /// <summary>
        /// Writes the feast count to the role and notifies both feast and restaurant listeners;
        /// OnEatResponse passes 0 after a meal.
        /// </summary>
        public void RefreshFeastState(int feast)
        {
            LogMan.DebugLog(string.Format("公会餐厅：更新玩家[{0}] 大餐数量[{1}->{2}]", Bean<RoleMan>.Instance.RoleId, Bean<RoleMan>.Instance.GetRole().faction_restaurant_feast, feast));

            Bean<RoleMan>.Instance.GetRole().faction_restaurant_feast = feast;
            if (OnFeastStateChanged != null) OnFeastStateChanged();
            if (OnRestaurantStateChanged != null)
                OnRestaurantStateChanged();
        }

        private void ShowReward(List<GCostOrBonusResult> rewardList)
        {
            //显示收益用
            Bean<TrackerMan>.Instance.StartTrack();
            // Every reward entry is synced between StartTrack and the stop broadcast, so the
            // tracker covers all of them.
            for (int i = 0; i < rewardList.Count; ++i)
            {
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(rewardList[i]);
            }
            Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE, false);
        }

        /// <summary>
        /// Allows navigation only when the local user is a decent member of the faction named in
        /// the link and that faction's restaurant level is above 0. Each failing case logs a
        /// warning and returns false.
        /// </summary>
        public bool CanNavigateToRestaurant(long targetFactionId)
        {
            bool isMemberOfAnyFaction = Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction;
            if (!isMemberOfAnyFaction)
            {
                LogMan.Warning(string.Format("惊人的BUG(1/3)：公会餐厅发送了邀请链接，而接收方并不在公会里，那么接收方为何会收到消息呢？"));
                return false;
            }
            long factionId = Bean<LocalUserFactionMan>.Instance.MyFaction.Uuid;
            if (factionId == targetFactionId)
            {
                int currentLevel = Bean<LocalUserFactionMan>.Instance.GetFacilityLevel(FactionFacilityType.Restaurant);
                if (currentLevel <= 0)  // 餐厅没有解锁，怎么可能发送出邀请的聊天信息
                {
                    LogMan.Warning(string.Format("惊人的BUG(2/3)：公会餐厅发送邀请链接，而餐厅等级为0！那么发送方是如何发出消息的呢？"));
                    return false;
                }
            }
            else
            {
                LogMan.Warning(string.Format("惊人的BUG(3/3)：公会餐厅发送的邀请链接所包含的公会(ID:{0})不是接收方所在的公会(ID:{1})！那么接收方为何会收到消息呢？", targetFactionId, factionId));
                return false;
            }
            return true;
        }
        #endregion
    }
}
