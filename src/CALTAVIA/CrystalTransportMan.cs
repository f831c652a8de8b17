/*
 * Client-side manager for the crystal transport feature. It sends requests (open or close the
 * window, depart, fetch records, roll the turntable) through NetworkMan.SyncCommit and handles
 * each reply in an OnFinish callback. Those callbacks update the shared run cache taken from
 * DataRun and raise the public FFAction events the UI listens to. OnInit must run first: it binds
 * runCache, subscribes to login, logout, config and faction data, and registers the background
 * network tasks. Roll replies are held in the new* fields until UseNewData copies them into
 * runCache. The class also keeps a faction ranking built from rank lists and score pushes, and
 * picks which carriers to display by flagId and line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LANRAREL;

namespace CALTAVIA
{
    /// <summary>
    /// Reached as Bean&lt;CrystalTransportMan&gt;.Instance. Its state is split between fields here
    /// and runCache, which is the crystalTransportData object held by DataRun, so other code that
    /// holds that object sees the same changes.
    /// </summary>
    public class CrystalTransportMan : Bean<CrystalTransportMan>
    {

        #region Window Start End
        /// <summary>
        /// Sends the window-open request. Nothing changes locally until the server accepts it in
        /// OnRecvCrystalTransportWindowOpen.
        /// </summary>
        public void CommitCrystalTransportWindowOpen()
        {
            TaskCrystalTransportWindowOpen task = new TaskCrystalTransportWindowOpen();
            task.OnFinish(OnRecvCrystalTransportWindowOpen);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// The cast expects the task this handler was registered on. When the request is accepted,
        /// it marks the window as working, refreshes both carrier displays at once, and schedules
        /// the later red-carrier refresh.
        /// </summary>
        private void OnRecvCrystalTransportWindowOpen(NetworkTask t)
        {
            TaskCrystalTransportWindowOpen task = t as TaskCrystalTransportWindowOpen;
            if (task.IsAccpeted)
            {
                isWorking = true;
                BroadcastCarrierRefresh();
                BroadcastRedCarrierRefresh();
                // The immediate broadcast above shows the current red ship state. This call adds
                // one more broadcast for the moment that ship's effect runs out, so the display
                // drops it without waiting for another server push.
                SetWaitBroadcastRedCarrierRefresh();
            }
        }

        /// <summary>
        /// Sends the window-close request. The accepted reply changes no local state.
        /// </summary>
        public void CommitCrystalTransportWindowClose()
        {
            TaskCrystalTransportWindowClose task = new TaskCrystalTransportWindowClose();
            task.OnFinish(OnRecvCrystalTransportWindowClose);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void OnRecvCrystalTransportWindowClose(NetworkTask t)
        {
            TaskCrystalTransportWindowClose task = t as TaskCrystalTransportWindowClose;
            if (task.IsAccpeted)
            {

            }
        }
        #endregion

        #region Go
        /// <summary>
        /// Departure request. The faction badge is sent only for a player LocalUserFactionMan
        /// counts as a decent member. Everyone else sends badge 0, converted to octets the same
        /// way.
        /// </summary>
        public void CommitCrystalTransportGo(long roomID, bool immediate = false)
        {
            int factionBadge = 0;
            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
                factionBadge = Bean<LocalUserFactionMan>.Instance.MyFaction.Badge;

            var badge = NetDataUtil.ToFactionBadgeOctetsData(factionBadge);

            TaskCrystalTransportWindowGo task = new TaskCrystalTransportWindowGo(roomID, immediate, badge);
            task.OnFinish(OnRecvCrystalTransportGo);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// On an accepted departure, this stores the player's own carrier in runCache, credits the
        /// win objectives, leaves the room, stores the server's sail count and raises
        /// OnCrystalTransportGo.
        /// </summary>
        private void OnRecvCrystalTransportGo(NetworkTask t)
        {
            TaskCrystalTransportWindowGo task = t as TaskCrystalTransportWindowGo;
            if (task.IsAccpeted)
            {
                DataCrystalTransportCarrier dataInfo = (task.GetResult() as TaskCrystalTransportWindowGo.Result).info;
                // NumOfNewIndicator and GetRandomShowCarrierData both check selfCarrierID.roleId,
                // so setting it here hides the indicator and makes the display logic register this
                // carrier's line first.
                runCache.selfCarrierID = dataInfo.carrierID;
                // isSelf keeps this carrier out of every candidate loop in
                // GetRandomShowCarrierData, which handles it separately.
                dataInfo.isSelf = true;
                // The line is assigned here, from the bounds 1 and 4. When the display logic
                // reaches this carrier, its line is already at least 1, so no new line gets picked
                // for it.
                dataInfo.line = CrystalTransportTool.GetRandomDataCarrierLine(1, 4);
                runCache.carriers.Add(dataInfo);
                //GetTask.Win CrystalTransport
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CRYSTAL_TRANSPORT_FINISH_WIN, -1, 1);
                // The first update above uses -1 as a catch-all key. This second one adds a
                // colour-specific credit, but only when the team info exists and its maximum
                // crystal colour cast to int is not negative.
                if (dataInfo != null && dataInfo.teamInfo != null && (int)dataInfo.teamInfo.maxCrystalColor > -1)
                    Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CRYSTAL_TRANSPORT_FINISH_WIN, (int)dataInfo.teamInfo.maxCrystalColor, 1);
                // The room is left and its cached data cleared only after the carrier is stored,
                // so the departure data survives the room teardown.
                Bean<RoomMan>.Instance.RoomLeave();
                Singleton<DataRun>.Instance.roomData.ClearRoomData();
                // The server's sail count replaces the local one. NumOfNewIndicator compares it
                // with daily_transport_count.
                runCache.crystalTransportSetoutCount = (task.GetResult() as TaskCrystalTransportWindowGo.Result).crystalTransportSailCount;
                if (OnCrystalTransportGo is not null)
                {
                    OnCrystalTransportGo();
                }
            }
        }

        #endregion

        #region Record
        /// <summary>
        /// Requests the transport history. The accepted reply is passed straight to OnRecordEvent
        /// and is not cached here, unlike eventList.
        /// </summary>
        public void CommitCrystalTransportRecords()
        {
            TaskCrystalTransportRecords task = new TaskCrystalTransportRecords();
            task.OnFinish(OnRecvCrystalTransportRecords);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void OnRecvCrystalTransportRecords(NetworkTask t)
        {
            TaskCrystalTransportRecords task = t as TaskCrystalTransportRecords;
            if (task.IsAccpeted)
            {
                TaskCrystalTransportRecords.Result result = task.GetResult() as TaskCrystalTransportRecords.Result;
                if (OnRecordEvent is not null)
                {
                    OnRecordEvent(result.record);
                }
            }
        }

        #endregion

        #region Raffle
        /// <summary>
        /// Turntable roll for the given colour option. The faction badge rule is the same as for
        /// departure.
        /// </summary>
        public void CommitCrystalTransportBingoRoll(RaffleColorType rollColor)
        {
            int factionBadge = 0;
            if (Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
                factionBadge = Bean<LocalUserFactionMan>.Instance.MyFaction.Badge;

            var badge = NetDataUtil.ToFactionBadgeOctetsData(factionBadge);

            TaskCrystalTransportBingoRoll task = new TaskCrystalTransportBingoRoll(rollColor, badge);
            task.OnFinish(OnRecvCrystalTransportBingoRoll);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// The accepted reply is only staged in newRollCount, newPosition, newColor and newRaffle,
        /// not in runCache. This lets GetSectionEffectType compare the old and new sections and
        /// GetNewPos pick a landing slot before UseNewData commits the result.
        /// </summary>
        private void OnRecvCrystalTransportBingoRoll(NetworkTask t)
        {
            TaskCrystalTransportBingoRoll task = t as TaskCrystalTransportBingoRoll;
            if (task.IsAccpeted)
            {
                TaskCrystalTransportBingoRoll.Result result = (task.GetResult() as TaskCrystalTransportBingoRoll.Result);

                newRollCount = result.faction_transport_bingo_roll_count;
                newPosition = (CrystalTransportPosition)result.position;
                // A rolled colour outside 0 to 5 is only logged. The cast below still runs with
                // the raw value.
                if (result.rolled_color<0 || result.rolled_color>5 ) {
                    LogMan.Error("水晶运送数据异常，转盘转到的水晶品质数据拿到了"+ result.rolled_color +"，@李四");
                }
                newColor = (RaffleColorType)result.rolled_color;
                newRaffle = NetDataUtil.ToCrystalTransportRollSections(result.colors);
                // A server roll count of 1 means this reply is the first roll. The first-free-roll
                // objective is then credited, keyed by the rolled colour.
                if (newRollCount == 1)
                {
                    Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TRANSPORT_ROLL_FREE_FIRST_NUM, result.rolled_color, 1);
                }

                // Each cost entry is applied through ItemMan, one at a time. An empty list leaves
                // the items unchanged.
                int costsCount = result.costs.Count;
                for (int i = 0; i < costsCount; i++)
                {
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.costs[i]);
                }

                if (OnRollRe is not null)
                {
                    OnRollRe((RaffleColorType)result.rolled_color);
                }
            }
        }

        #endregion

        /// <summary>
        /// Each Broadcast method raises its event only when a handler is attached. With no
        /// listener, the call does nothing and does not throw.
        /// </summary>
        public void BroadcastEnterFailedEvent()
        {
            if (OnEnterFailedEvent is not null) OnEnterFailedEvent();
        }

        public void BroadcastOnWindowRefresh()
        {
            if (OnWindowRefresh is not null) OnWindowRefresh();
        }

        public void BroadcastOnEndRob()
        {
            if (OnEndRob is not null) OnEndRob();
        }

        public void BroadcastCarrierRefresh()
        {
            if (OnCarrierRefresh is not null) OnCarrierRefresh();
        }
        
        /// <summary>
        /// Passes the carrier id so listeners can remove just that carrier instead of redrawing all
        /// of them.
        /// </summary>
        public void BroadcastCarrierDisappear(PlayerId carrierId)
        {
            if (OnCarrierDisappear is not null) OnCarrierDisappear(carrierId);
        }

        public void BroadcastRedCarrierRefresh()
        {
            if (OnRedShipRefresh is not null) OnRedShipRefresh();
        }

        /// <summary>
        /// Computes when the newest red ship's effect ends: its start time plus redShipEffectTime.
        /// For example, a start of 1000, an effect time of 600 and now at 1300 give a wait of 300.
        /// When the end is at or before now, nothing is scheduled.
        /// </summary>
        public void SetWaitBroadcastRedCarrierRefresh()
        {
            long endTime = newestRedShipStartTime + Config.crystaltransportconst.redShipEffectTime;
            long now = Bean<TimeMan>.Instance.Now;

            long toWaitTimeSeconds = endTime - now;
            if (toWaitTimeSeconds > 0)
            {
                Bean<TimeMan>.Instance.AddWaitTimeAction(toWaitTimeSeconds, () =>
                {
                    // Calls through the Bean instance instead of this. Both refer to the same
                    // manager, so the scheduled refresh reaches the same listeners.
                    Bean<CrystalTransportMan>.Instance.BroadcastRedCarrierRefresh();
                },true);
            }
        }

        /// <summary>
        /// Must run before any other member is used, because runCache is null until this sets it.
        /// It wires login, logout, role-status, config-load and faction-data handlers, then
        /// registers five background singleton tasks for pushes from the server.
        /// </summary>
        public override void OnInit()
        {
            runCache = Singleton<DataRun>.Instance.crystalTransportData;
            roleRunCache = Singleton<DataRun>.Instance.role;
            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
            Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
            Bean<RoleMan>.Instance.OnRoleStatusChange += CheckCrystalTransportData;

            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;

            Bean<LocalUserFactionMan>.Instance.FetchedRoleData += OnFetchedRoleData;
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskCrystalTransportStart>.CreateInstance());
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskCrystalTransportFinish>.CreateInstance());
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskCrystalTransportCarrierNotify>.CreateInstance());
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskCrystalTransportEvent>.CreateInstance());
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskTopTableScoreUpgrade>.CreateInstance());
            // Subscribes on the score-upgrade task's singleton instance, so score pushes from the
            // server reach OnTopRankScoreChanged.
            BGTaskTopTableScoreUpgrade topRankBgTask = BackgroundSingletonTask<BGTaskTopTableScoreUpgrade>.Instance;
            topRankBgTask.OnTopRankScoreChanged += OnTopRankScoreChanged;

            notice = new CrystalTransportLocalNotice();

            // The revenge ids are cleared only on init, not on logout, so they last across logins
            // within one run.
            localRevenged.Clear();
        }

        /// <summary>
        /// An across-day action is registered at each basic login. Its UID is kept so OnRefreshTime
        /// can ignore other UIDs and logout can remove this exact action.
        /// </summary>
        private void RecvRoleBasicLoginSuccess(NetRoleData data)
        {
            refreshTimeEventUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction(OnRefreshTime);
        }
        /// <summary>
        /// Logout resets the red ship time, clears the run cache, removes the across-day action and
        /// sets the UID back to 0.
        /// </summary>
        private void RecvRoleLogout()
        {
            //CrystalTransportMan cleanup
            newestRedShipStartTime = 0;
            runCache.Clear();
            Bean<TimeMan>.Instance.RemoveAcrossDayRefreshAction(refreshTimeEventUID);
            refreshTimeEventUID = 0;
        }

        /// <summary>
        /// Copies the faction role snapshot into runCache. The snapshot is dropped when it has no
        /// crystal transport data, or while raffleUIOpened is set, which leaves runCache as the
        /// turntable last set it.
        /// </summary>
        private void OnFetchedRoleData(object sender, FactionRoleEventArgs e)
        {
            if (e == null || e.CrystalTransport == null)
            {
                LogMan.Log("OnFetchedRoleData : e == null || e.CrystalTransport == null");
                return;
            }
            if (raffleUIOpened)
            {
                LogMan.Log("raffleUIOpened : true");
                return;
            }
            // Builds one log line with every received field before the fields are applied.
            string s = "";
            s += string.Format("Position : {0} ", e.CrystalTransport.Position);
            s += string.Format("Colour : {0} ", e.CrystalTransport.Colour);
            s += string.Format("BingoRollCount : {0} ", e.CrystalTransport.BingoRollCount);
            s += string.Format("PlunderCount : {0} ", e.CrystalTransport.PlunderCount);
            s += string.Format("SailCount : {0} ", e.CrystalTransport.SailCount);
            LogMan.Log(s);
            runCache.crystalTransportPosition = (CrystalTransportPosition)e.CrystalTransport.Position;
            runCache.crystalColor = (RaffleColorType)e.CrystalTransport.Colour;
            runCache.crystalTransportRollCount = e.CrystalTransport.BingoRollCount;
            runCache.crystalTransportRobCount = e.CrystalTransport.PlunderCount;
            runCache.crystalTransportSetoutCount = e.CrystalTransport.SailCount;
            // The sections go through the same converter as the roll reply, so both sources
            // produce the same list shape.
            runCache.crystalTransportRollSections = NetDataUtil.ToCrystalTransportRollSections(e.CrystalTransport.Colours);
        }

        /// <summary>
        /// Daily reset for this manager's own across-day action only. It zeroes the rob and sail
        /// counts and clears isInitTime, so the next IsInDoubleTime call recomputes the windows
        /// from the new day's start.
        /// </summary>
        private void OnRefreshTime(int uid)
        {
            if (uid == refreshTimeEventUID)
            {
                runCache.crystalTransportRobCount = 0;
                runCache.crystalTransportSetoutCount = 0;
                isInitTime = false;
            }
        }

        /// <summary>
        /// First config load. It removes any existing start and end notices, caches the four time
        /// strings, adds a start and an end notice for each of the two windows, then rebuilds the
        /// rank bonuses.
        /// </summary>
        private void OnConfigLoad()
        {
            Bean<LocalNoticeMan>.Instance.RemoveNotice(LocalRollMsgType.CrystalTransportStart);
            Bean<LocalNoticeMan>.Instance.RemoveNotice(LocalRollMsgType.CrystalTransportEnd);
            extraIncomeStartTime1 = Config.crystaltransportconst.extraIncomeStartTime1;
            extraIncomeEndTime1 = Config.crystaltransportconst.extraIncomeEndTime1;
            extraIncomeStartTime2 = Config.crystaltransportconst.extraIncomeStartTime2;
            extraIncomeEndTime2 = Config.crystaltransportconst.extraIncomeEndTime2;
            Bean<LocalNoticeMan>.Instance.AddNotice(LocalRollMsgType.CrystalTransportStart, TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeStartTime1), notice);
            Bean<LocalNoticeMan>.Instance.AddNotice(LocalRollMsgType.CrystalTransportEnd, TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeEndTime1), notice);
            Bean<LocalNoticeMan>.Instance.AddNotice(LocalRollMsgType.CrystalTransportStart, TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeStartTime2), notice);
            Bean<LocalNoticeMan>.Instance.AddNotice(LocalRollMsgType.CrystalTransportEnd, TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeEndTime2), notice);
            InitFactionRankBonuses();
        }

        /// <summary>
        /// Config reload. Each cached time string is compared with the new config, and a notice is
        /// added only for the strings that changed. The rank bonuses are rebuilt every time.
        /// </summary>
        private void OnConfigReload()
        {
            string _tempExtraIncomeStartTime = Config.crystaltransportconst.extraIncomeStartTime1;
            string _tempExtraIncomeEndTime = Config.crystaltransportconst.extraIncomeEndTime1;
            if (_tempExtraIncomeStartTime != extraIncomeStartTime1)
            {
                extraIncomeStartTime1 = _tempExtraIncomeStartTime;
                Bean<LocalNoticeMan>.Instance.AddNotice(LocalRollMsgType.CrystalTransportStart, TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeStartTime1), notice);
            }
            if (_tempExtraIncomeEndTime != extraIncomeEndTime1)
            {
                extraIncomeEndTime1 = _tempExtraIncomeEndTime;
                Bean<LocalNoticeMan>.Instance.AddNotice(LocalRollMsgType.CrystalTransportEnd, TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeEndTime1), notice);
            }
            string _tempExtraIncomeStartTime2 = Config.crystaltransportconst.extraIncomeStartTime2;
            string _tempExtraIncomeEndTime2 = Config.crystaltransportconst.extraIncomeEndTime2;
            if (_tempExtraIncomeStartTime2 != extraIncomeStartTime2)
            {
                extraIncomeStartTime2 = _tempExtraIncomeStartTime2;
                Bean<LocalNoticeMan>.Instance.AddNotice(LocalRollMsgType.CrystalTransportStart, TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeStartTime2), notice);
            }
            if (_tempExtraIncomeEndTime2 != extraIncomeEndTime2)
            {
                extraIncomeEndTime2 = _tempExtraIncomeEndTime2;
                Bean<LocalNoticeMan>.Instance.AddNotice(LocalRollMsgType.CrystalTransportEnd, TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeEndTime2), notice);
            }
            InitFactionRankBonuses();
        }

        /// <summary>
        /// Sends the config event to the first-load path or the reload path, based on the flag.
        /// </summary>
        private void OnConfigLoadOrReload(bool isFirstLoad)
        {
            if (isFirstLoad)
                OnConfigLoad();
            else
                OnConfigReload();
        }

        /// <summary>
        /// Rebuilds the minRank-to-bonuses map and the minRank list, both in the config
        /// dictionary's value order. Because Dictionary.Add is used, minRank values must be
        /// distinct.
        /// </summary>
        private void InitFactionRankBonuses()
        {
            FactionRankBonuses.Clear();
            FactionRankBonusesMinRankList.Clear();
            List<ConfCrystalTransportRankReward> rankRewards = Config.ReadFullDict<ConfCrystalTransportRankReward>().Values.ToList();
            int rankRewardsCount = rankRewards.Count;
            for (int i = 0; i < rankRewardsCount; ++i)
            {
                ConfCrystalTransportRankReward rankReward = rankRewards[i];
                int confBonusesCount = rankReward.bonuses.Length;
                // A positive fund adds one extra slot. For example, two configured bonuses and a
                // fund of 500 give an array of three, whose last entry is GOODS_FACTION_FUNDS with
                // a count of 500.
                int newlyConfBonusesCount = rankReward.fund > 0 ? (confBonusesCount + 1) : confBonusesCount;
                ConfBonus[] confBonuses = new ConfBonus[newlyConfBonusesCount];
                for (int j = 0; j < confBonusesCount; ++j)
                {
                    confBonuses[j] = rankReward.bonuses[j];
                }
                if (rankReward.fund > 0)
                    confBonuses[confBonusesCount] = new ConfBonus { bonus_type = EGoodsType.GOODS_FACTION_FUNDS, bonus_count = rankReward.fund };
                FactionRankBonusesMinRankList.Add(rankReward.minRank);
                FactionRankBonuses.Add(rankReward.minRank, confBonuses);
            }
        }

        #region Indicator
        /// <summary>
        /// Returns 1 only when the player has no carrier out (roleId is 0), the time is inside a
        /// double-income window, and today's departures are below daily_transport_count. Otherwise
        /// it returns 0.
        /// </summary>
        public int NumOfNewIndicator()
        {
            //大副新提示
            if (
                runCache.selfCarrierID.roleId == 0 &&
                IsInDoubleTime() &&
                runCache.crystalTransportSetoutCount < Config.crystaltransportconst.daily_transport_count
            )
                return 1;
            return 0;
        }

        /// <summary>
        /// The window bounds are computed once and then reused until OnRefreshTime clears
        /// isInitTime. Each bound is the start of the current day plus the parsed offset from
        /// config.
        /// </summary>
        public bool IsInDoubleTime(long departure_time = 0)
        {
            long curTime = Bean<TimeMan>.Instance.Now;
            if (!isInitTime)
            {
                _beginTime1 = _endTime1 = _beginTime2 = _endTime2 = Bean<TimeMan>.Instance.BeginningOfDay(curTime);
                _beginTime1 += TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeStartTime1);
                _endTime1 += TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeEndTime1);
                _beginTime2 += TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeStartTime2);
                _endTime2 += TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeEndTime2);
                isInitTime = true;

                LogMan.Log($"Compute Double Time: curTime {curTime} _beginTime1 {_beginTime1} _endTime1 {_endTime1} _beginTime2 {_beginTime2} _endTime2 {_endTime2}");
            }

            // All bounds are exclusive: a time exactly equal to a begin or end value returns
            // false. When departure_time is positive it is tested instead of now, but always
            // against today's bounds.
            if (departure_time > 0)
                return (departure_time < _endTime1 && departure_time > _beginTime1) ||
                    (departure_time < _endTime2 && departure_time > _beginTime2);
            else
                return (curTime < _endTime1 && curTime > _beginTime1) ||
                    (curTime < _endTime2 && curTime > _beginTime2);
        }

        public ConfCrystalTransportConst.ConfCrystalTransportPvP GetPvPDataByColor(RaffleColorType color)
        {
            // None returns null. Any other colour indexes the quality table by its integer value.
            if (color == RaffleColorType.None) return null;
            var ct = Config.crystaltransportconst;
            return ct.quality[(int)color].pvpFactor;
        }

        #endregion

        #region Arrive

        /// <summary>
        /// Forwards the arrival text to OnArrive when a listener is attached.
        /// </summary>
        public void Arrive(string text)
        {
            if (OnArrive is not null)
            {
                OnArrive(text);
            }
        }

        #endregion

        #region Event Info
        public void ClearCrystalTransportEventList()
        {
            eventList.Clear();
        }
        /// <summary>
        /// When max_log_num is positive and the list is full, index 0 is removed before the new
        /// record is added. The list is then re-sorted by time, so the next removal takes whatever
        /// SortRecordByTime puts first. A max_log_num of 0 or less means no cap.
        /// </summary>
        public void AddCrystalTransportEvent(DataCrystalTransportRecord record)
        {
            if (Config.crystaltransportconst.max_log_num > 0 && eventList.Count >= Config.crystaltransportconst.max_log_num)
            {
                eventList.RemoveAt(0);
            }
            eventList.Add(record);
            eventList.Sort(CrystalTransportTool.SortRecordByTime);

            ShowEvent();
        }
        /// <summary>
        /// Passes the live list, not a copy, so listeners see later additions and removals.
        /// </summary>
        public void ShowEvent()
        {
            if (OnNewEvent is not null)
            {
                OnNewEvent(eventList);
            }
        }

        /// <summary>
        /// Only a special carrier with a start time later than the stored one replaces the newest
        /// red ship. The owner becomes the first team member's name, or an empty string when the
        /// team has no members.
        /// </summary>
        public void OnMyFactionCarrierNotify(DataCrystalTransportCarrier carrierInfo)
        {
            long preRedShipStartTime = newestRedShipStartTime;
            if (carrierInfo != null && carrierInfo.isSpecial &&
                carrierInfo.startTime > newestRedShipStartTime)
            {
                newestRedShipStartTime = carrierInfo.startTime;
                newestRedShipOwner = carrierInfo.teamInfo.members.Count > 0 ? 
                    carrierInfo.teamInfo.members[0].roleName : "";
            }
            // The broadcast and the new end-of-effect timer happen only when the start time
            // actually changed, so repeated notifies for the same ship schedule no duplicate
            // refreshes.
            if (newestRedShipStartTime != preRedShipStartTime)
            {
                BroadcastRedCarrierRefresh();
                SetWaitBroadcastRedCarrierRefresh();
            }
        }

        /// <summary>
        /// Linear search using PlayerId equality. Returns the first match, or null when the id is
        /// not cached.
        /// </summary>
        public DataCrystalTransportCarrier GetCarrierByCarrierID(PlayerId carrierID)
        {
            int carriersCount = runCache.carriers.Count;
            for (int i = 0; i < carriersCount; ++i)
            {
                if (runCache.carriers[i].carrierID == carrierID)
                {
                    return runCache.carriers[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Sorts the filtered list in place by the chosen order. An unlisted filter value leaves
        /// the carriers in the order GetActiveCarriers built them.
        /// </summary>
        public List<DataCrystalTransportCarrier> GetActiveCarrierByFilterSort(CrystalTransportFilterType filter)
        {
            List<DataCrystalTransportCarrier> activeCarriers = GetActiveCarriers();
            if (activeCarriers != null && activeCarriers.Count > 0)
            {
                switch (filter)
                {
                    case CrystalTransportFilterType.FactionRank:
                        activeCarriers.Sort(CrystalTransportTool.SortCarrierByFactionRank);
                        break;
                    case CrystalTransportFilterType.FightPowerAsc:
                        activeCarriers.Sort(CrystalTransportTool.SortCarrierByFightPowerAsc);
                        break;
                    case CrystalTransportFilterType.FightPowerDesc:
                        activeCarriers.Sort(CrystalTransportTool.SortCarrierByFightPowerDesc);
                        break;
                    case CrystalTransportFilterType.QualityAsc:
                        activeCarriers.Sort(CrystalTransportTool.SortCarrierByQualityAsc);
                        break;
                    case CrystalTransportFilterType.QualityDesc:
                        activeCarriers.Sort(CrystalTransportTool.SortCarrierByQualityDesc);
                        break;
                    case CrystalTransportFilterType.TimeLeftAsc:
                        activeCarriers.Sort(CrystalTransportTool.SortCarrierByTimeLeftAsc);
                        break;
                    case CrystalTransportFilterType.TimeLeftDesc:
                        activeCarriers.Sort(CrystalTransportTool.SortCarrierByTimeLeftDesc);
                        break;
                default:
                    break;
                }
            }
            return activeCarriers;
        }

        /// <summary>
        /// Returns a new list, but first writes the faction rank and score into every cached
        /// carrier, including the ones it then leaves out. Each carrier's team must have at least
        /// one member, because members[0] is read without a count check.
        /// </summary>
        public List<DataCrystalTransportCarrier> GetActiveCarriers(bool forceHighQuality = false)
        {
            List<DataCrystalTransportCarrier> carriers = new List<DataCrystalTransportCarrier>();
            long factionID = Bean<LocalUserFactionMan>.Instance.FactionId;
            long roleID = Singleton<DataRun>.Instance.user.roleid;

            int carriersCount = runCache.carriers.Count;
            for (int i = 0; i < carriersCount; ++i)
            {
                runCache.carriers[i].scoreRank = GetFactionRank(runCache.carriers[i].teamInfo.factionID);
                runCache.carriers[i].score = GetFactionScore(runCache.carriers[i].teamInfo.factionID);
                // Leaves out the player's own faction and any team where the player is member 0 or
                // member 1. With forceHighQuality, it also leaves out teams whose maximum colour
                // is White.
                if (runCache.carriers[i].teamInfo.factionID == factionID
                    || runCache.carriers[i].teamInfo.members[0].roleID == roleID
                    || (runCache.carriers[i].teamInfo.members.Count > 1 && runCache.carriers[i].teamInfo.members[1].roleID == roleID)
                    || (forceHighQuality && runCache.carriers[i].teamInfo.maxCrystalColor == RaffleColorType.White)
                    )
                {
                    continue;
                }
                carriers.Add(runCache.carriers[i]);
            }
            return carriers;
        }

        /// <summary>
        /// Empties the flagId-to-lines map only. The hasSelected and beingSelected flags on
        /// carriers are not reset here.
        /// </summary>
        public void ClearWillShowCarrierFlagIdLineDic()
        {
            tempWillShowCarrierFlagIdLineDic.Clear();
        }

        /// <summary>
        /// Frees one line under a flag so a later GetRandomShowCarrierData call can give it to
        /// another carrier.
        /// </summary>
        public void RemoveFlagIdRelatedLineFromDic(int flagId, int line)
        {
            if (tempWillShowCarrierFlagIdLineDic.ContainsKey(flagId) && tempWillShowCarrierFlagIdLineDic[flagId] != null)
            {
                tempWillShowCarrierFlagIdLineDic[flagId].Remove(line);
            }
        }

        /// <summary>
        /// Picks the next carrier to display. Each flagId holds up to four lines, and the map
        /// records which lines are taken. The order is: first the player's own carrier, then
        /// special carriers of the player's faction, then other carriers spread across the least
        /// crowded flags. Last, when those run out, it recycles carriers that were shown and later
        /// released. Returns null when none of these finds a candidate.
        /// </summary>
        public DataCrystalTransportCarrier GetRandomShowCarrierData()
        {
            int carriersCount = runCache.carriers.Count;
            DataCrystalTransportCarrier result;
            // The player's own carrier is registered first so that the carriers picked after it
            // avoid its line under the same flag.
            if (runCache.selfCarrierID.roleId > 0)
            {
                result = GetCarrierByCarrierID(runCache.selfCarrierID);
                if (result != null)
                {//自已的船，是描述为搜寻1级目标阶段
                    if (!tempWillShowCarrierFlagIdLineDic.ContainsKey(result.flagId))
                    {
                        tempWillShowCarrierFlagIdLineDic.Add(result.flagId, new List<int>());
                    }
                    if (tempWillShowCarrierFlagIdLineDic[result.flagId] != null && !tempWillShowCarrierFlagIdLineDic[result.flagId].Contains(result.line))
                    {
                        tempWillShowCarrierFlagIdLineDic[result.flagId].Add(result.line);
                    }
                }
            }

            //1.限制我的派系 且 2.限制开始时为这次已经准备好了 且 3.还没被显示出来的
            for (int i = 0; i < carriersCount; ++i)
            {
                // Continues unless the carrier is not the player's own, belongs to the player's
                // faction, is special, and is not currently being displayed.
                if (!(!runCache.carriers[i].isSelf && runCache.carriers[i].isMyFaction && runCache.carriers[i].isSpecial) || runCache.carriers[i].beingSelected)
                {
                    continue;
                }
                result = runCache.carriers[i];

                //如果该flagId还不包含第1,2,3,4条航线星球，则转到3
                if (tempWillShowCarrierFlagIdLineDic.ContainsKey(result.flagId) && tempWillShowCarrierFlagIdLineDic[result.flagId] != null
                    && (tempWillShowCarrierFlagIdLineDic[result.flagId].Count >= 4 || (result.line > 0 && tempWillShowCarrierFlagIdLineDic[result.flagId].Contains(result.line)))
                    )
                {
                    continue;
                }
                // A line below 1 means none has been assigned yet. For a known flag, the new line
                // is chosen from the lines that flag already owns.
                if (tempWillShowCarrierFlagIdLineDic.ContainsKey(result.flagId))
                { if (result.line < 1) result.line = CrystalTransportTool.GetRandomDataCarrierLineBasedOnOwned(tempWillShowCarrierFlagIdLineDic[result.flagId]); }
                else
                {
                    tempWillShowCarrierFlagIdLineDic.Add(result.flagId, new List<int>());
                    if (result.line < 1)
                    {
                        // For a new flag, when the previous flagId is tracked, the line is chosen
                        // from that neighbour's lines, so carriers on adjacent flags continue from
                        // one to the next.
                        if (tempWillShowCarrierFlagIdLineDic.ContainsKey(result.flagId - 1))
                        {//比如此时正在显示903航路3的船，此时需要进入904航路1
                            result.line = CrystalTransportTool.GetRandomDataCarrierLineBasedOnLeftFlagOwned(tempWillShowCarrierFlagIdLineDic[result.flagId - 1]);
                        }
                        else
                        {
                            result.line = CrystalTransportTool.GetRandomDataCarrierLineBasedOnOwned(tempWillShowCarrierFlagIdLineDic[result.flagId]);
                        }
                    }
                }
                // hasSelected marks the carrier as shown during this cycle, and beingSelected
                // marks it as on screen now. This method sets beingSelected but never clears it.
                tempWillShowCarrierFlagIdLineDic[result.flagId].Add(result.line);
                result.hasSelected = true;
                result.beingSelected = true;
                return result;
            }

            var factionID = Bean<LocalUserFactionMan>.Instance.FactionId;
            int cntNotSelected = 0;
            // Each pass num accepts only flags holding fewer than num lines. For example, with
            // flag A holding one line and flag B holding none, pass 1 can only pick B's carrier,
            // which spreads carriers across flags before doubling up.
            for (int num = 1; num < 5; ++num)
            {
                // The count restarts on each pass, so after the loop it holds the value from the
                // last pass.
                cntNotSelected = 0;
                for (int i = 0; i < carriersCount; ++i)
                {
                    // && binds tighter than ||, so this skips the player's own carrier, plus
                    // carriers of the player's faction whose maximum colour is not Red. Red
                    // carriers of the player's faction still pass.
                    if (runCache.carriers[i].isSelf || runCache.carriers[i].teamInfo.maxCrystalColor != RaffleColorType.Red && runCache.carriers[i].teamInfo.factionID == factionID)
                    {
                        continue;
                    }
                    // A carrier shown before is skipped either way. It is counted as released when
                    // it is no longer being displayed.
                    if (runCache.carriers[i].hasSelected)
                    {
                        if (!runCache.carriers[i].beingSelected)
                        {
                            ++cntNotSelected;
                        }
                        continue;
                    }

                    result = runCache.carriers[i];

                    if (tempWillShowCarrierFlagIdLineDic.ContainsKey(result.flagId) && tempWillShowCarrierFlagIdLineDic[result.flagId] != null
                        && (tempWillShowCarrierFlagIdLineDic[result.flagId].Count >= num || (result.line > 0 && tempWillShowCarrierFlagIdLineDic[result.flagId].Contains(result.line)))
                        )
                    {
                        continue;
                    }
                    if (tempWillShowCarrierFlagIdLineDic.ContainsKey(result.flagId))
                    { 
                        if (result.line<1) result.line = CrystalTransportTool.GetRandomDataCarrierLineBasedOnOwned(tempWillShowCarrierFlagIdLineDic[result.flagId]);
                    }
                    else
                    {
                        tempWillShowCarrierFlagIdLineDic.Add(result.flagId, new List<int>());
                        if (result.line < 1)
                        {
                            if (tempWillShowCarrierFlagIdLineDic.ContainsKey(result.flagId - 1))
                            {
                                result.line = CrystalTransportTool.GetRandomDataCarrierLineBasedOnLeftFlagOwned(tempWillShowCarrierFlagIdLineDic[result.flagId - 1]);
                            }
                            else
                            {
                                result.line = CrystalTransportTool.GetRandomDataCarrierLineBasedOnOwned(tempWillShowCarrierFlagIdLineDic[result.flagId]);
                            }
                        } 
                    }
                    tempWillShowCarrierFlagIdLineDic[result.flagId].Add(result.line);
                    result.hasSelected = true;
                    result.beingSelected = true;
                    return result;
                }
            }

            // Reached only when the passes above found nothing and at least one shown carrier has
            // since been released.
            if (cntNotSelected > 0)
            {
                for (int i = 0; i < carriersCount; ++i)
                {
                    if (runCache.carriers[i].isSelf)
                    {
                        continue;
                    }
                    // Only released carriers lose hasSelected. Carriers still on screen keep both
                    // flags, so the retry below cannot pick them again.
                    if (runCache.carriers[i].hasSelected && !runCache.carriers[i].beingSelected)
                    {
                        runCache.carriers[i].hasSelected = false;
                    }
                }

                // Retry passes with the same flag crowding rule, but with no faction filter and no
                // line assignment: the carrier's stored line is recorded as it is.
                for (int num = 1; num < 5; ++num)
                {
                    for (int i = 0; i < carriersCount; ++i)
                    {
                        if (runCache.carriers[i].isSelf || runCache.carriers[i].hasSelected)
                        {
                            continue;
                        }

                        result = runCache.carriers[i];

                        if (tempWillShowCarrierFlagIdLineDic.ContainsKey(result.flagId) && tempWillShowCarrierFlagIdLineDic[result.flagId] != null
                            && (tempWillShowCarrierFlagIdLineDic[result.flagId].Count >= num || (result.line > 0 && tempWillShowCarrierFlagIdLineDic[result.flagId].Contains(result.line)))
                            )
                        {
                            continue;
                        }
                        if (!tempWillShowCarrierFlagIdLineDic.ContainsKey(result.flagId)) tempWillShowCarrierFlagIdLineDic.Add(result.flagId, new List<int>());
                        tempWillShowCarrierFlagIdLineDic[result.flagId].Add(result.line);
                        result.hasSelected = true;
                        result.beingSelected = true;
                        return result;
                    }
                }
            }

            return null;
        }
        #endregion

        #region Faction Rank
        /// <summary>
        /// Rebuilds the ranking from a server rank list, unless the top-ranking GUI is showing, in
        /// which case the list is ignored. The value is truncated to int, and a duplicate faction
        /// id would make Dictionary.Add throw.
        /// </summary>
        public void UpdateFactionRank(DataRankList rankList)
        {
            if (Bean<TopRankingListMan>.Instance.IsGUITopRankingListShowing) return;

            var factionID = Bean<LocalUserFactionMan>.Instance.FactionId;
            factionRank.Clear();
            int rankCnt = rankList.rank_list.Count;
            for (int i = 0; i < rankCnt; ++i)
            {
                FactionInfo info = new FactionInfo
                {
                    rank = rankList.rank_list[i].rank,
                    score = (int)rankList.rank_list[i].value,
                    name = rankList.rank_list[i].name,
                    factionid = rankList.rank_list[i].id
                };
            
                factionRank.Add(rankList.rank_list[i].id, info);
            }
            RefreshFactionRankList();

            if (OnUpdateRank is not null)
            {
                OnUpdateRank();
            }
        }

        /// <summary>
        /// Applies a score push only for a faction already in the ranking; unknown ids are ignored.
        /// After the score changes, the list is re-sorted and the ranks renumbered from 1.
        /// </summary>
        private void OnTopRankScoreChanged(LANRAREL.Realm.TopTableScoreUpgrade scoreNotify)
        {
            if (scoreNotify != null)
            {
                if (factionRank.ContainsKey(scoreNotify.id))
                {
                    factionRank[scoreNotify.id].score = (int)scoreNotify.value;
                    RefreshFactionRankList();
                    ResetFactionRankByRankList();

                    if (OnUpdateRank is not null)
                    {
                        OnUpdateRank();
                    }
                }
            }
        }

        /// <summary>
        /// OrderByDescending is a stable sort, so factions with equal scores keep the dictionary's
        /// enumeration order.
        /// </summary>
        private void RefreshFactionRankList()
        {
            factionRankList = factionRank.Values.OrderByDescending(m => m.score).ToList();
        }

        /// <summary>
        /// Gives each faction its position plus one as its rank. The list was built from the
        /// dictionary's values, and FactionInfo is a class, so both writes below set the same
        /// object.
        /// </summary>
        private void ResetFactionRankByRankList()
        {
            int rank = 0;
            FactionInfo f;
            int count = factionRankList.Count;
            for (int i = 0; i < count; ++i)
            {
                ++rank;
                f = factionRankList[i];            
                if (f.rank == rank)
                {
                    continue;
                }
                factionRank[f.factionid].rank = rank;
                factionRankList[i].rank = rank;
            }
        }

        /// <summary>
        /// rank is 1-based. Returns null when the list holds fewer entries than rank.
        /// </summary>
        public FactionInfo GetFactionRankInfo(int rank)
        {
            if (factionRankList != null && factionRankList.Count >= rank) return factionRankList[rank - 1];
            else return null;
        }

        /// <summary>
        /// Returns the shared FactionInfo object, or null when the faction is not ranked.
        /// </summary>
        public FactionInfo GetMyFactionRankInfo(long factionID)
        {
            return factionRank.ContainsKey(factionID) ? factionRank[factionID] : null;
        }

        /// <summary>
        /// Returns 0 for factions not in the ranking. GetActiveCarriers stores this value on each
        /// carrier.
        /// </summary>
        public int GetFactionRank(long factionID)
        {
            return factionRank.ContainsKey(factionID) ? factionRank[factionID].rank : 0;
        }
        #endregion

        #region CrystalTransportReward Bonuses

        /// <summary>
        /// Walks the minRank list in stored order, keeping the last value that is at or below rank
        /// and stopping at the first larger one; the list must be ascending. For example, with [1,
        /// 4, 11], rank 6 gives 4, and rank 0 gives -1, which returns null unless -1 is a key.
        /// </summary>
        public ConfBonus[] GetBonusesByRank(int rank)
        {
            int minRank = -1;
            foreach (int rom in FactionRankBonusesMinRankList)
            {
                if (rank >= rom) minRank = rom;
                else break;
            }
            if (FactionRankBonuses.ContainsKey(minRank)) return FactionRankBonuses[minRank];
            else return null;
        }

        /// <summary>
        /// Always returns three slots. Slot 0 is the first selfIncome entry and slot 1 the first
        /// selfIncomeExtra entry, each null when its list is empty. Slot 2 is a faction-funds bonus
        /// built from factionIncome.
        /// </summary>
        public ConfBonus[] GetBonusesByColor(RaffleColorType color)
        {
            ConfBonus[] result = new ConfBonus[3];
            var ct = Config.crystaltransportconst;
            var q = ct.quality[(int)color];
            if (q.selfIncome != null && q.selfIncome.Length > 0) result[0] = q.selfIncome[0];
            if (q.selfIncomeExtra != null && q.selfIncomeExtra.Length > 0) result[1] = q.selfIncomeExtra[0];
            result[2] = new ConfBonus { bonus_type = EGoodsType.GOODS_FACTION_FUNDS, bonus_count = q.factionIncome };
            return result;
        }

        /// <summary>
        /// Returns the next tier's threshold and writes the current tier's minRank into rankMin,
        /// walking the config values in dictionary order. Rank 0 is treated as unranked and becomes
        /// int.MaxValue. For example, with tiers 1, 4 and 11, rank 6 sets rankMin to 4 and returns
        /// 11. Rank 0 sets rankMin to 11 and returns 9999. With no entries, it logs an error and
        /// returns -1, leaving rankMin unchanged.
        /// </summary>
        public int GetRankReward(int rank, ref int rankMin)
        {
            if (rank == 0) rank = int.MaxValue;
            ConfCrystalTransportRankReward prvConfigRankReward = null;
            var purDic = Config.ReadFullDict<ConfCrystalTransportRankReward>();
            foreach (var conf in purDic.Values)
            {
                if (conf == null) continue;
                if (rank < conf.minRank)
                {
                    if (prvConfigRankReward != null)
                    {
                        rankMin = prvConfigRankReward.minRank;
                    }
                    return conf.minRank;
                }
                else
                {
                    prvConfigRankReward = conf;
                }
            }
            if (prvConfigRankReward != null)
            {
                rankMin = prvConfigRankReward.minRank;
                return 9999;
            }
            LogMan.Error("Config.crystaltransportrankrewards data null");
            return -1;
        }

        public int GetFactionScore(long factionID)
        {
            return factionRank.ContainsKey(factionID) ? factionRank[factionID].score : 0;
        }
        #endregion

        #region Turntable
        /// <summary>
        /// The three roll-cost getters use the CrystalTransport raffle config and the current roll
        /// count. They differ only in the cost list they read.
        /// </summary>
        public ConfCost GetCurrentRollCost()
        {
            var rConf = Config.Get_E<RaffleType, ConfRaffle>(RaffleType.CrystalTransport);
            return rConf.GetCost(runCache.crystalTransportRollCount);
        }

        public ConfCost GetCurrentTopRollCost()
        {
            var rConf = Config.Get_E<RaffleType, ConfRaffle>(RaffleType.CrystalTransport);
            return rConf.GetTopCost(runCache.crystalTransportRollCount);
        }

        public ConfCost GetCurrentSpecialRollCost()
        {
            var rConf = Config.Get_E<RaffleType, ConfRaffle>(RaffleType.CrystalTransport);
            return rConf.GetSpecialCost(runCache.crystalTransportRollCount);
        }

        /// <summary>
        /// A normal roll is allowed while the current colour's integer value is below 4. The
        /// special roll below allows values up to and including 4.
        /// </summary>
        public bool CanRollByColor()
        {
            return (int)runCache.crystalColor < 4;//White
        }

        public bool CanRollBySpecialColor()
        {
            return (int)runCache.crystalColor < 5;//Red
        }

        /// <summary>
        /// Commits a staged roll reply into runCache, then resets the staged fields. It does
        /// nothing when no roll reply has arrived since the last commit.
        /// </summary>
        public void UseNewData()
        {
            if (newRaffle != null)
            {
                LogMan.Log($"runCache.crystalColor = newColor : {newColor}");
                runCache.crystalColor = newColor;
                runCache.crystalTransportPosition = newPosition;
                runCache.crystalTransportRollSections = newRaffle;
                runCache.crystalTransportRollCount = newRollCount;
                newRaffle = null;
                newPosition = CrystalTransportPosition.None;
                newColor = RaffleColorType.None;
                newRollCount = 0;
            }
        }

        /// <summary>
        /// Must be called before UseNewData clears newRaffle. It returns the new colour where a
        /// section changed, and otherwise -1 cast to the enum. For example, old [Green, Blue] and
        /// new [Green, Red] give -1 for index 0 and Red for index 1.
        /// </summary>
        public RaffleColorType GetSectionEffectType(int index)
        {
            return (RaffleColorType)(runCache.crystalTransportRollSections[index] != newRaffle[index] ? (int)newRaffle[index] : -1);
        }

        /// <summary>
        /// Scans the slots as a ring from a random start, checking each slot once. For example,
        /// with 8 slots and a start of 6, it checks 6, 7, 0, 1 and so on. The values stored in
        /// turntable are used as indexes into the roll sections. A Red result may also land on an
        /// Orange section. If nothing matches, the last slot checked is kept.
        /// </summary>
        public int GetNewPos()
        {
            int index = Rand.RandomInt(0, sectionTotal);
            int newIndex = 0;

            for (int i = 0; i < sectionTotal; i++)
            {
                newIndex = index + i;
                if (newIndex >= sectionTotal)
                {
                    newIndex -= sectionTotal;
                }
                int sectionIndex = _saveData.turntable[newIndex];
                if (sectionIndex > -1 && sectionIndex < runCache.crystalTransportRollSections.Count &&
                    (runCache.crystalTransportRollSections[sectionIndex] == newColor 
                    || (newColor == RaffleColorType.Red && runCache.crystalTransportRollSections[sectionIndex] == RaffleColorType.Orange)
                    ))
                {
                    break;
                }
            }
            // The chosen slot is saved through OnSaveTurntable so the landing position persists
            // with the turntable layout.
            _saveData.turntableIndex = newIndex;
            OnSaveTurntable(_saveData);
            return newIndex;
        }

        public LocalSaveData saveData
        {
            get
            {
                return _saveData;
            }
        }

        /// <summary>
        /// The colour-to-section map is built on first access and then kept. A config reload does
        /// not rebuild it, and a duplicate colour in the sections would make Add throw.
        /// </summary>
        public Dictionary<RaffleColorType, ConfRaffle.ConfRaffleSection> raffleConfig
        {
            get
            {
                if (_raffleConfig == null)
                {
                    _raffleConfig = new Dictionary<RaffleColorType, ConfRaffle.ConfRaffleSection>();
                    var rConf = Config.Get_E<RaffleType, ConfRaffle>(RaffleType.CrystalTransport);
                    int length = rConf.sections.Length;
                    for (int i = 0; i < length; i++)
                    {
                        _raffleConfig.Add(rConf.sections[i].color, rConf.sections[i]);
                    }
                }
                return _raffleConfig;
            }
        }

        /// <summary>
        /// True when the owned amount of the first-roll cost item covers its cost_count.
        /// </summary>
        public bool HasFirstOpenCost()
        {
            var rConf = Config.Get_E<RaffleType, ConfRaffle>(RaffleType.CrystalTransport);
            var costConf = rConf.GetFirstCost();
            return Bean<ItemMan>.Instance.GetItemCostOwnedCount(costConf) >= costConf.cost_count;
        }

        /// <summary>
        /// Returns the owned amount of the first-roll cost item, not the cost itself.
        /// </summary>
        public long GetFirstOpenCost()
        {
            var rConf = Config.Get_E<RaffleType, ConfRaffle>(RaffleType.CrystalTransport);
            var costConf = rConf.GetFirstCost();
            return Bean<ItemMan>.Instance.GetItemCostOwnedCount(costConf);
        }

        /// <summary>
        /// Asks the listener to fill _saveData, for example from local storage, before
        /// InitTurntable checks its slot count.
        /// </summary>
        public void LoadTurntable()
        {
            OnLoadTurntable(_saveData);
        }

        public bool IsFirstOpen()
        {
            return runCache.crystalTransportRollCount == 0;
        }

        /// <summary>
        /// True only strictly between the parsed startTime and endTime, compared with the current
        /// time of day.
        /// </summary>
        public bool IsActivityOpen()
        {
            var ctconst = Config.crystaltransportconst;
            long openTime = Bean<TimeMan>.Instance.TimeOfDay();
            return openTime > TimeUtil.ParseFormattedTimeSpan(ctconst.startTime) && openTime < TimeUtil.ParseFormattedTimeSpan(ctconst.endTime);
        }

        /// <summary>
        /// Runs on role status changes and logs only a non-empty result from CheckData.
        /// </summary>
        private void CheckCrystalTransportData()
        {
            string str = this.CheckData();
            if (!string.IsNullOrEmpty(str))
            {
                LogMan.Error(str);
            }
        }

        /// <summary>
        /// Returns null on every path. Its effect is the fix-up below: when no roll has been made,
        /// any leftover colour is reset to None. Without a faction, nothing is changed.
        /// </summary>
        public string CheckData()
        {
            if (Bean<LocalUserFactionMan>.Instance.MyFaction == null)
            {
                return null;
            }
            if (runCache.crystalTransportRollCount == 0)
            {
                if (runCache.crystalColor != RaffleColorType.None)
                {
                    runCache.crystalColor = RaffleColorType.None;
                }
            }
            return null;
        }

        /// <summary>
        /// With no rolls yet, the section list is rebuilt from raffleConfig for colour values 0 to
        /// 6 that exist in the config. Otherwise an existing layout with exactly sectionTotal slots
        /// is kept, and any other layout is rebuilt.
        /// </summary>
        public void InitTurntable()
        {
            if (runCache.crystalTransportRollCount == 0)
            {
                runCache.crystalTransportRollSections.Clear();
                for (int i = 0; i < 7; i++)
                {
                    if (this.raffleConfig.TryGetValue((RaffleColorType)i, out ConfRaffle.ConfRaffleSection confRaffleSection))
                    {
                        runCache.crystalTransportRollSections.Add(confRaffleSection.color);
                    }
                }
            }
            else
            {
                if (_saveData.turntable.Count == sectionTotal)
                {
                    return;
                }
            }
            // Each config section adds its colour sectionCount times. For example, counts of 3, 3
            // and 2 give the 8 slots sectionTotal expects; any other total is logged.
            _saveData.turntable.Clear();
            var rConfSections = Config.Get_E<RaffleType, ConfRaffle>(RaffleType.CrystalTransport).sections;
            int length = rConfSections.Length;
            for (int i = 0; i < length; ++i)
            {
                int sectionCount = rConfSections[i].sectionCount;
                for (int j = 0; j < sectionCount; j++)
                {
                    _saveData.turntable.Add((int)rConfSections[i].color);
                }
            }
            if (_saveData.turntable.Count != sectionTotal)
            {
                LogMan.Error($"扇区总数配置不是{sectionTotal}");
            }
            int turntableCount = _saveData.turntable.Count;
            // Shuffles the slots by walking from the end and swapping each one with a slot picked
            // by Rand.RandomInt(0, i).
            for (int i = turntableCount - 1; i > 0; i--)
            {
                int randomIndex = Rand.RandomInt(0, i);
                int temp = _saveData.turntable[i];
                _saveData.turntable[i] = _saveData.turntable[randomIndex];
                _saveData.turntable[randomIndex] = temp;
            }
            // -1 means no landing slot has been chosen for this layout yet.
            _saveData.turntableIndex = -1;
            OnSaveTurntable(_saveData);
        }

        /// <summary>
        /// Turns the game-time start of window 1 into a local DateTime by adding the difference,
        /// taken as seconds, to DateTime.Now. A start at or before now moves to the next day. For
        /// example, at game time 10:00, a start of 12:00 gives now plus 2 hours, and a start of
        /// 08:00 gives now plus 22 hours.
        /// </summary>
        public System.DateTime GetReachInDoubleTime1()
        {
            long curTime = Bean<TimeMan>.Instance.Now;
            long d = Bean<TimeMan>.Instance.BeginningOfDay(curTime) + TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeStartTime1);
            System.DateTime now = System.DateTime.Now;
            System.DateTime d2 = now + System.TimeSpan.FromSeconds((double)(d - curTime));
            if (d2 <= now)
            {
                d2 += System.TimeSpan.FromDays(1.0);
            }
            return d2;
        }

        /// <summary>
        /// Same calculation as GetReachInDoubleTime1, for the start of window 2.
        /// </summary>
        public System.DateTime GetReachInDoubleTime2()
        {
            long curTime = Bean<TimeMan>.Instance.Now;
            long d = Bean<TimeMan>.Instance.BeginningOfDay(curTime) + TimeUtil.ParseFormattedTimeSpan(Config.crystaltransportconst.extraIncomeStartTime2);
            System.DateTime now = System.DateTime.Now;
            System.DateTime d2 = now + System.TimeSpan.FromSeconds((double)(d - curTime));
            if (d2 <= now)
            {
                d2 += System.TimeSpan.FromDays(1.0);
            }
            return d2;
        }
        #endregion

        #region Revenge

        /// <summary>
        /// Revenge ids are kept in a list, so Contains is a linear scan. AddLocalRevenged skips ids
        /// already stored.
        /// </summary>
        public bool IsLocalRevenged(long revengeId)
        {
            return localRevenged.Contains(revengeId);
        }
        public void AddLocalRevenged(long revengeId)
        {
            if (!localRevenged.Contains(revengeId)) localRevenged.Add(revengeId);
        }

        #endregion

        /// <summary>
        /// Every event may be null. All raises in this class except OnLoadTurntable and
        /// OnSaveTurntable check for a listener first.
        /// </summary>
        public FFAction<List<DataCrystalTransportRecord>> OnNewEvent;
        public FFAction<List<DataCrystalTransportRecord>> OnRecordEvent;
        public FFAction<string> OnArrive;
        public FFAction OnEndRob;
        public FFAction OnEnterFailedEvent;
        public FFAction OnUpdateRank;
        public FFAction OnCarrierRefresh;
        public FFAction OnCrystalTransportGo;
        public FFAction<PlayerId> OnCarrierDisappear;
        public FFAction OnRedShipRefresh;
        public FFAction OnWindowRefresh;
        public FFAction<LocalSaveData> OnLoadTurntable;
        public FFAction<LocalSaveData> OnSaveTurntable;
        public FFAction<RaffleColorType> OnRollRe;

        /// <summary>
        /// Number of turntable slots. InitTurntable checks the config layout against it, and
        /// GetNewPos scans exactly this many slots.
        /// </summary>
        public int sectionTotal = 8;

        private Dictionary<RaffleColorType, ConfRaffle.ConfRaffleSection> _raffleConfig = null;
        private List<DataCrystalTransportRecord> eventList = new List<DataCrystalTransportRecord>();

        public bool endRob = false;
        public int factionLevel = 1;
        public string centerBtnstatus = "1";
        /// <summary>
        /// Staged roll reply, filled by OnRecvCrystalTransportBingoRoll and cleared by UseNewData.
        /// A null newRaffle means nothing is staged.
        /// </summary>
        private List<RaffleColorType> newRaffle = null;
        private int newRollCount = 0;
        private CrystalTransportPosition newPosition = CrystalTransportPosition.None;
        private RaffleColorType newColor;
        public DataCrystalTransportCarrier newestSpecialCarrier = null;
        /// <summary>
        /// Start time of the newest special carrier seen. SetWaitBroadcastRedCarrierRefresh adds
        /// the effect duration to it, and logout resets it to 0.
        /// </summary>
        public long newestRedShipStartTime = 0;
        public string newestRedShipOwner = "";

        private LocalSaveData _saveData = new LocalSaveData();
        /// <summary>
        /// Turntable layout holding each slot's colour value, and the last landing slot, which is
        /// -1 until GetNewPos picks one.
        /// </summary>
        public class LocalSaveData
        {
            public List<int> turntable = new List<int>();
            public int turntableIndex = -1;
        }

        /// <summary>
        /// Rank bonuses keyed by minRank, plus the minRank values in insertion order for
        /// GetBonusesByRank. Both are rebuilt on every config load.
        /// </summary>
        private Dictionary<int, ConfBonus[]> FactionRankBonuses = new Dictionary<int, ConfBonus[]>();
        private List<int> FactionRankBonusesMinRankList = new List<int>();

        //派系排名
        public class FactionInfo
        {
            public int rank;
            public int score;
            public string name;
            public long factionid;
        }
        /// <summary>
        /// The dictionary and the score-sorted list hold the same FactionInfo objects, so changing
        /// a rank or score through either one shows in both.
        /// </summary>
        private Dictionary<long, FactionInfo> factionRank = new Dictionary<long, FactionInfo>();
        private List<FactionInfo> factionRankList = new List<FactionInfo>();

        /// <summary>
        /// Cleared by the daily refresh so IsInDoubleTime recomputes the window bounds below.
        /// </summary>
        private bool isInitTime = false;
        private DataCrystalTransportRun runCache;
        public bool isWorking = false;
        public bool hasEnter = false;

        private DataRoleRun roleRunCache;

        //local notice
        string extraIncomeStartTime1;
        string extraIncomeEndTime1;
        string extraIncomeStartTime2;
        string extraIncomeEndTime2;
        /// <summary>
        /// Absolute window bounds for the current day. They are valid only while isInitTime is set.
        /// </summary>
        private long _beginTime1;
        private long _endTime1;
        private long _beginTime2;
        private long _endTime2;

        //refreshRoleBasicTimeEvent
        int refreshTimeEventUID;

        CrystalTransportLocalNotice notice;
        private List<long> localRevenged = new List<long>();
        public long lastRevengedId = 0;

        /// <summary>
        /// While set, OnFetchedRoleData ignores server snapshots.
        /// </summary>
        public bool raffleUIOpened = false;

        /// <summary>
        /// Maps each flagId to the display lines already taken under it, at most four per flag.
        /// Only ClearWillShowCarrierFlagIdLineDic and RemoveFlagIdRelatedLineFromDic free entries.
        /// </summary>
        private Dictionary<int, List<int>> tempWillShowCarrierFlagIdLineDic = new Dictionary<int, List<int>>();
    }
}
