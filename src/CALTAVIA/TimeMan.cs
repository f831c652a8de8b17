/*
 * Tracks server time and schedules callbacks driven by time. Server UTC seconds are local machine
 * seconds plus server_time_offset, and server wall-clock time adds server_timezone_offset on top;
 * every date, day-boundary and formatting helper converts through this pair. Update is called each
 * frame with the game time. It raises second, fifth-of-a-second and per-frame events and counts
 * down one-shot wait actions. While the user is online it also runs daily actions at a fixed time
 * of day, plus an across-day state machine that confirms the new day with the server before
 * running its callbacks. Daily and across-day callbacks stay idle until SetTimeCalibrate has
 * supplied the offsets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Net;

namespace CALTAVIA
{
    public class TimeMan : Bean<TimeMan>
    {
        /// <summary>
        /// Raised from Update when the whole-second part of the game time grows, for example when
        /// it moves from 3.9 to 4.1.
        /// </summary>
        public FFAction SecondTickEvent;
        /// <summary>
        /// Raised from Update once more than 0.2 s of game time has passed since it last fired.
        /// With long frames the gap is longer than 0.2 s.
        /// </summary>
        public FFAction OneFifthSecondTickEvent;
        public FFAction UpdateEvent;

        /// <summary>
        /// Seconds added to local machine time to get server UTC time. Set by SetTimeCalibrate and
        /// zeroed by ClearTimeCalibrate.
        /// </summary>
        private long server_time_offset;
        /// <summary>
        /// Seconds added to server UTC time to get the server's wall-clock time. Every day boundary
        /// and formatted date uses it.
        /// </summary>
        private long server_timezone_offset;
        private bool calibrated_with_server;
        private int lastSecondTimeUpdate;
        private float lastMillisecondTimeUpdate;
        /// <summary>
        /// Game time seen by the previous Update. It gives the frame delta and is also used by the
        /// four-argument AddWaitTimeAction.
        /// </summary>
        private float lastGameTimeUpdate;

        private readonly List<WaitTimeToAction> waitTimeActions = new List<WaitTimeToAction>();

        private readonly List<EveryDayRefreshAction> everyDayRefreshActionList = new List<EveryDayRefreshAction>();

        private readonly List<AcrossDayRefreshActon> acrossDayRefreshActons = new List<AcrossDayRefreshActon>();
        private int lastEveryDayRefreshActionUID = 0;
        /// <summary>
        /// Server second at which the daily checks last ran, so they run at most once per whole
        /// server second.
        /// </summary>
        private long lastUpdatedEveryDayRefreshActionsAt = 0;
        /// <summary>
        /// Gate for both daily mechanisms. SetTimeCalibrate sets it, and it is cleared whenever
        /// Update runs while the user is offline.
        /// </summary>
        private bool dailyActionCanRefresh = false;
        /// <summary>
        /// Starts true and is set again on logout, so the next calibration rebases every daily
        /// action to the current time.
        /// </summary>
        private bool dailyActionNeedReset = true;
        private int lastAcrossDayRefreshActionUID = 0;
        /// <summary>
        /// Server time of day seen at the previous across-day check. It is int.MaxValue until the
        /// first check, so the first clause in WAITREFRESH cannot fire before a real value has been
        /// stored.
        /// </summary>
        private int lastAcrossDayRefreshTime = int.MaxValue;
        /// <summary>
        /// Server time from the last across-day confirmation. WAITACROSSDAY waits until a new
        /// server day has begun after it.
        /// </summary>
        private long lastRecvTime = 0;

        /// <summary>
        /// Across-day cycle. WAITREFRESH watches for a day change. WAITPROTOCOL sends
        /// TaskTimeIsFlying every SEND_INTERVAL_TIME seconds until a reply or push arrives.
        /// CANREFRESH runs the callbacks once. WAITACROSSDAY waits for the following day.
        /// </summary>
        private enum AcrossDayState
        {
            WAITREFRESH,
            WAITPROTOCOL,
            CANREFRESH,
            WAITACROSSDAY
        }

        private AcrossDayState acrossDayState = AcrossDayState.WAITREFRESH;
        private float sendTime = 0f;        // 发送时间戳协议的间歇

        /// <summary>
        /// Also used in WAITREFRESH as the number of seconds into the server day after which a day
        /// change is acted on.
        /// </summary>
        private const float SEND_INTERVAL_TIME = 10f;

        /// <summary>
        /// Same value as ServerUtcNow. All scheduling below reads time through this property.
        /// </summary>
        public long Now
        {
            get { return ServerUtcNow; }
        }

        public long ServerUtcNow
        {
            get { return LocalMachineTime() + server_time_offset; }
        }

        public long UntrustworthyLocalNow
        {
            get { return TimeUtil.DateToCTime(System.DateTime.Now); }
        }

        /// <summary>
        /// Combined shift from local machine time to server wall-clock time.
        /// </summary>
        public long ServerTimeOffset
        {
            get
            {
                return server_time_offset + server_timezone_offset;
            }
        }

        public void Update(float currentTime)
        {
            // If the game time is lower than last time, the delta is 0 rather than negative, so
            // wait actions never gain time.
            float deltaTime = Math.Max(0, currentTime - lastGameTimeUpdate);

            int newGameTime = (int)currentTime;
            if (newGameTime > lastSecondTimeUpdate)
            {
                lastSecondTimeUpdate = newGameTime;
                if (SecondTickEvent != null)
                    SecondTickEvent();
            }

            if (currentTime > lastMillisecondTimeUpdate + 0.2f)
            {
                lastMillisecondTimeUpdate = currentTime;
                if (OneFifthSecondTickEvent != null)
                    OneFifthSecondTickEvent();
            }

            if (UpdateEvent != null)
                UpdateEvent();

            // Wait actions are counted down every frame, whether or not the user is online.
            CheckWaitTimeActions(deltaTime);

            if (SyncLayer.Instance.IsUserOnline)
            {
                long t = Now;
                // Now has whole-second resolution, so this block runs at most once per server
                // second even at high frame rates. The delta passed on is only this frame's.
                if (t > lastUpdatedEveryDayRefreshActionsAt)
                {
                    UpdateEveryDayRefreshAction(t);
                    UpdateAcrossDayRefreshAction(t, deltaTime);

                    lastUpdatedEveryDayRefreshActionsAt = t;
                }
            }
            else
            {
                // Going offline blocks daily callbacks until the next SetTimeCalibrate turns them
                // back on.
                dailyActionCanRefresh = false;
            }
            lastGameTimeUpdate = currentTime;
        }

        /// <summary>
        /// Registers the background task whose OnRecvTimeIsFlying event can confirm a day change
        /// without the client asking. Also marks daily actions for reset on logout.
        /// </summary>
        public override void OnInit()
        {
            base.OnInit();
            NetworkMan.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskTimeIsFlying>.CreateInstance());
            BackgroundSingletonTask<BGTaskTimeIsFlying>.Instance.OnRecvTimeIsFlying += OnRecvTimeIsFlying;
            SyncLayer.Instance.OnUserLogout += OnUserLogout;
        }

        public double LocalMachineTimeDoubleFloatingPoint()
        {
            return TimeUtil.DateToCTimeDoubleFloatingPoint(System.DateTime.Now);
        }

        public System.DateTime ServerUtcDateTime()
        {
            return TimeUtil.CTimeToDate(Now);
        }

        public string CurrentServerTime()
        {
            return ServerClockDateTime().ToString();
        }

        public string CurrentServerTime(string format)
        {
            return ServerClockDateTime().ToString(format);
        }

        /// <summary>
        /// Formats a given server UTC time as the server's wall-clock time.
        /// </summary>
        public string ServerTime(long serverUtcTime)
        {
            return TimeUtil.CTimeToDate(serverUtcTime + server_timezone_offset).ToString();
        }

        public string ServerTime(long serverUtcTime, string format)
        {
            return TimeUtil.CTimeToDate(serverUtcTime + server_timezone_offset).ToString(format);
        }

        /// <summary>
        /// The date parts are read as server wall-clock time and converted to UTC seconds.
        /// </summary>
        public long ServerUtcTime(int year, int month, int day)
        {
            DateTime clockDateTime = new DateTime(year, month, day);
            return ConvertToServerUtcTime(clockDateTime);
        }

        public long ServerUtcTime(int year, int month, int day, int hour, int minute, int second)
        {
            DateTime clockDateTime = new DateTime(year, month, day, hour, minute, second);
            return ConvertToServerUtcTime(clockDateTime);
        }

        public long ServerUtcTime(System.DateTime dt)
        {
            return ConvertToServerUtcTime(dt);
        }

        /// <summary>
        /// True only when TimeUtil.DateToCTime(dt) is 0, because the timezone offset added here
        /// cancels the one ConvertToServerUtcTime subtracts.
        /// </summary>
        public bool IsDefaultDateTime(System.DateTime dt)
        {
            return Bean<TimeMan>.Instance.ServerUtcTime(dt) + server_timezone_offset == 0;
        }

        /// <summary>
        /// Treated as an offset from the start of the current server day. For example, a span of 5
        /// hours gives BeginningOfToday() + 18000.
        /// </summary>
        public long ServerUtcTime(System.TimeSpan ts)
        {
            return BeginningOfToday() + (long)ts.TotalSeconds;
        }

        public long ServerUtcTime(SerializableTimeSpan sts)
        {
            return BeginningOfToday() + sts.Seconds;
        }

        public long ServerUtcTime(long t)
        {
            return BeginningOfToday() + t;
        }

        public long SinceThen(long then)
        {
            return Now - then;
        }

        public long TillThen(long then)
        {
            return then - Now;
        }

        public long TimeOfDay()
        {
            return TimeOfDay(Now);
        }

        /// <summary>
        /// Seconds since server-clock midnight for t, from 0 to 86399.
        /// </summary>
        public long TimeOfDay(long t)
        {
            return (long)ConvertToServerClockDateTime(t).TimeOfDay.TotalSeconds;
        }

        /// <summary>
        /// Converts to the server wall clock, truncates to midnight and converts back, giving the
        /// UTC seconds at which that server day starts.
        /// </summary>
        public long BeginningOfDay(long t)
        {
            DateTime clockDateTime = ConvertToServerClockDateTime(t);
            clockDateTime = clockDateTime.Date;
            return ConvertToServerUtcTime(clockDateTime);
        }

        public long BeginningOfToday()
        {
            return TimeUtil.DateToCTime(ServerClockDateTime().Date) - server_timezone_offset;
        }

        /// <summary>
        /// Steps back from today's server date by the count TimeUtil.GetDayOfWeek returns for
        /// today's weekday.
        /// </summary>
        public long BeginningOfLastSunday()
        {
            DateTime clockDateTime = ServerClockDateTime();
            int daysOffset = TimeUtil.GetDayOfWeek(clockDateTime.DayOfWeek);
            return ConvertToServerUtcTime(clockDateTime.Date.AddDays(-daysOffset));
        }

        public long BeginningOfGivenDateMonday(long t)
        {
            DateTime clockDateTime = ConvertToServerClockDateTime(t);
            int daysOffset = TimeUtil.GetDayOfWeek(clockDateTime.DayOfWeek);
            // Adds 1 - daysOffset days to the date of t. Which weekday results depends on the
            // numbering TimeUtil.GetDayOfWeek uses.
            DateTime mondayClockDateTime = clockDateTime.Date.AddDays(1 - daysOffset);
            return ConvertToServerUtcTime(mondayClockDateTime);
        }

        public System.DayOfWeek DayOfWeek()
        {
            return DayOfWeek(Now);
        }

        public System.DayOfWeek DayOfWeek(long t)
        {
            DateTime clockDateTime = ConvertToServerClockDateTime(t);
            return clockDateTime.DayOfWeek;
        }

        public int GetAllWeeks(long t)
        {
            // Whole server-clock days since time 0, plus 3, divided by 7 with integer division.
            // For example, 4 days gives (4 + 3) / 7 = 1, while 3 days gives 0.
            return (TimeSpan.FromSeconds(t + server_timezone_offset).Days + 3) / 7;
        }

        /// <summary>
        /// True when t2 lies before the start of the server day containing t1, that is, in an
        /// earlier server day. It does not mean the gap exceeds 24 hours: t1 at 01:00 and t2 at
        /// 23:00 the evening before give true.
        /// </summary>
        public bool IsMoreThanOneDay(long t1, long t2)
        {
            return (BeginningOfDay(t1) > t2);
        }

        public bool IsInSameDay(long t1, long t2)
        {
            if (t1 == t2) return true;
            // After the swap t1 holds the later time, which is the order IsMoreThanOneDay expects.
            if (t1 < t2) GenericUtils.Swap(ref t1, ref t2);
            return !IsMoreThanOneDay(t1, t2);
        }

        public bool NowIsEarlierThan(long t)
        {
            return Now < t;
        }

        public bool NowIsLaterThan(long t)
        {
            return Now > t;
        }

        public bool NowIsNoEarlierThan(long t)
        {
            return Now >= t;
        }

        public bool NowIsNoLaterThan(long t)
        {
            return Now <= t;
        }

        public bool NowIsEarlierThan(System.DateTime dt)
        {
            return IsEarlierThan(Now, dt);
        }

        /// <summary>
        /// The DateTime overloads read dt as server wall-clock time before comparing it with UTC
        /// seconds.
        /// </summary>
        public bool IsEarlierThan(long a, System.DateTime dt)
        {
            return a < ConvertToServerUtcTime(dt);
        }

        public bool IsEarlierThan(System.DateTime dt, long b)
        {
            return ConvertToServerUtcTime(dt) < b;
        }

        public bool NowIsLaterThan(System.DateTime dt)
        {
            return IsLaterThan(Now, dt);
        }

        public bool IsLaterThan(long a, System.DateTime dt)
        {
            return a > ConvertToServerUtcTime(dt);
        }

        public bool IsLaterThan(System.DateTime dt, long b)
        {
            return ConvertToServerUtcTime(dt) > b;
        }

        public bool NowIsNoEarlierThan(System.DateTime dt)
        {
            return IsNoEarlierThan(Now, dt);
        }

        public bool IsNoEarlierThan(long a, System.DateTime dt)
        {
            return a >= ConvertToServerUtcTime(dt);
        }

        public bool IsNoEarlierThan(System.DateTime dt, long b)
        {
            return ConvertToServerUtcTime(dt) >= b;
        }

        public bool NowIsNoLaterThan(System.DateTime dt)
        {
            return IsNoLaterThan(Now, dt);
        }

        public bool IsNoLaterThan(long a, System.DateTime dt)
        {
            return a <= ConvertToServerUtcTime(dt);
        }

        public bool IsNoLaterThan(System.DateTime dt, long b)
        {
            return ConvertToServerUtcTime(dt) <= b;
        }

        //时间戳转换为字符串
        public string DateTimeToString(long time)
        {
            System.DateTime dt = ConvertToServerClockDateTime(time);
            // Minutes are padded to two digits by hand; month, day and hour are passed unpadded.
            return Locale.L("common_time_format", dt.Month, dt.Day, dt.Hour, (dt.Minute < 10) ? "0" + dt.Minute : dt.Minute.ToString());
        }

        public string DateTimeToStringYMDHM(long time)
        {
            System.DateTime dt = ConvertToServerClockDateTime(time);
            return Locale.L("common_time_format_YMDHM", dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute);
        }

        public string FormatDateTimeDetailByHM(long t)
        {
            return ConvertToServerClockDateTime(t).ToString("HH:mm");
        }

        public string FormatCTimeDateDetailByMD(long time, string format = "MM-dd")
        {
            return ConvertToServerClockDateTime(time).ToString(format);
        }

        //时间戳转换为小时分钟
        public string CTimeToStringHM(long time)
        {
            System.DateTime dt = ConvertToServerClockDateTime(time);
            return string.Format("[{0:D2}:{1:D2}]", dt.Hour, dt.Minute);
        }

        /// <summary>
        /// Splits a duration, not a timestamp. For example, 90061 gives 1 day, 1 hour, 1 minute and
        /// 1 second and uses the day format. The hour format is used below one day when the hours
        /// are nonzero, otherwise the format shows only minutes and seconds.
        /// </summary>
        public string FormatTimeToDHMS(long time)
        {
            int ss = (int)(time % 60);
            time /= 60;
            int mm = (int)(time % 60);
            time /= 60;
            int hh = (int)(time % 24);
            time /= 24;
            int dd = (int)time;

            if (dd == 0)
            {
                if (hh == 0)
                {
                    return Locale.L("common_time_format_MM", mm.ToStringEx(), ss.ToStringEx());
                }
                return Locale.L("common_time_format_HH", hh.ToStringEx(), mm.ToStringEx(), ss.ToStringEx());
            }
            return Locale.L("common_time_format_DD_HH_MM_SS", dd.ToStringEx(), hh.ToStringEx(), mm.ToStringEx(), ss.ToStringEx());
        }

        private long LocalMachineTime()
        {
            return TimeUtil.DateToCTime(DateTime.Now);
        }

        private long ServerClockTime()
        {
            return Now + server_timezone_offset;
        }

        private DateTime ServerClockDateTime()
        {
            return TimeUtil.CTimeToDate(ServerClockTime());
        }

        private DateTime ConvertToServerClockDateTime(long utcTime)
        {
            // Adds the timezone offset to a UTC time. ConvertToServerUtcTime below is its inverse.
            return TimeUtil.CTimeToDate(utcTime + server_timezone_offset);
        }

        private long ConvertToServerUtcTime(DateTime clockDateTime)
        {
            return TimeUtil.DateToCTime(clockDateTime) - server_timezone_offset;
        }

        private void OnUserLogout(RejectReason reason)
        {
            dailyActionNeedReset = true;
        }

        public bool IsTimeCalibrated()
        {
            return calibrated_with_server;
        }
        public void SetTimeCalibrate(long server_time_offset, long server_timezone_offset)
        {
            long localTime = LocalMachineTime();
            // Logs only on the first calibration or when the offset moves by more than 5 seconds.
            // The new offsets are stored either way.
            if (!calibrated_with_server || Math.Abs(this.server_time_offset - server_time_offset) > 5)
            {
                LogMan.Log("Time sync complete, client mechine time {0}, server time {1}, offset:{2} seconds, timezone:{3} seconds", TimeUtil.CTimeToDate(localTime), TimeUtil.CTimeToDate(localTime + server_time_offset + server_timezone_offset), server_time_offset, server_timezone_offset);
            }
            this.server_time_offset = server_time_offset;
            this.server_timezone_offset = server_timezone_offset;
            calibrated_with_server = true;

            // Daily actions are rebased before being enabled, so calibrating after a logout does
            // not fire occurrences missed in the meantime.
            if (dailyActionNeedReset)
            {
                ResetDailyAction();
            }
            dailyActionCanRefresh = true;
        }

        /// <summary>
        /// Leaves the timezone offset and the daily refresh gate unchanged.
        /// </summary>
        public void ClearTimeCalibrate()
        {
            calibrated_with_server = false;
            server_time_offset = 0;
        }

        public void AddWaitTimeAction(float waitTime, System.Action action, bool allowDuplicate = true)
        {
            // With allowDuplicate false, an entry with the same delegate target and method has its
            // remaining time reset to waitTime instead of getting a second entry.
            if (!allowDuplicate)
            {
                for (int i = 0, count = waitTimeActions.Count; i < count; i++)
                {
                    WaitTimeToAction act = waitTimeActions[i];
                    if (act.doAction.Target == action.Target && act.doAction.Method.MethodHandle.Value == action.Method.MethodHandle.Value)
                    {
                        act.time = waitTime;
                        // Entries are structs, so the changed copy must be written back into the
                        // list.
                        waitTimeActions[i] = act;
                        return;
                    }
                }
            }
            waitTimeActions.Add(new WaitTimeToAction() { time = waitTime, doAction = action });
        }

        public void AddWaitTimeAction(float currentTime, float waitTime, System.Action action, bool allowDuplicate = true)
        {
            // Adds the game time already passed since the last Update, because the next Update
            // subtracts the whole frame delta measured from that point. Example: last Update at
            // 10.0 and a call at 10.3 with wait 2 stores 2.3. An Update at 10.5 then leaves 1.8,
            // which equals 2 - (10.5 - 10.3).
            AddWaitTimeAction(waitTime + currentTime - lastGameTimeUpdate, action, allowDuplicate);
        }

        public void RemoveWaitTimeAction(System.Action action, bool debug = false)
        {
            for (int i = 0, count = waitTimeActions.Count; i < count; i++)
            {
                // Uses delegate equality, and only the first matching entry is removed.
                if (waitTimeActions[i].doAction == action)
                {
                    if (debug) LogMan.Log("RemoveWaitTimeAction From GUIMainTownMenuItem");
                    waitTimeActions.RemoveAt(i);
                    return;
                }
            }
            if (debug) LogMan.Log("RemoveWaitTimeAction Failed");
        }

        /// <summary>
        /// Counts entries down by the frame delta times Q.TimeScaleRatio and stops at the first
        /// expired entry that has an action. So at most one action runs per Update, and entries
        /// after it are not counted down that frame. An expired entry with a null action stays in
        /// the list.
        /// </summary>
        private void CheckWaitTimeActions(float delta)
        {
            System.Action doAction = null;

            for (int i = 0, count = waitTimeActions.Count; i < count; i++)
            {
                WaitTimeToAction act = waitTimeActions[i];
                act.time -= delta * Q.TimeScaleRatio;
                waitTimeActions[i] = act;
                if (act.time <= 0)
                {
                    if (act.doAction != null)
                    {
                        doAction = act.doAction;
                        waitTimeActions.RemoveAt(i);
                        break;
                    }
                }
            }
            if (doAction != null)
            {
                // Called after the loop, so the action can add or remove wait actions without
                // disturbing the iteration.
                doAction();
            }
        }

        /// <summary>
        /// seconds is the time of day, counted from server midnight, at which the action recurs.
        /// The returned uid starts at 1 and identifies the entry for RemoveRefreshTimeAction; 0
        /// means a null action was rejected.
        /// </summary>
        public int AddRefreshTimeAction(long seconds, System.Action<int> action)
        {
            if (action == null)
            {
                LogMan.Crash("AddRefreshTimeAction called but action is null!");
                return 0;
            }
            EveryDayRefreshAction act = new EveryDayRefreshAction();
            act.uid = ++lastEveryDayRefreshActionUID;
            act.time = seconds;
            act.doAction = action;
            // Starts from the most recent occurrence at or before now, so the action does not run
            // immediately.
            act.lastDoActionTime = GetLastRefreshTime(Now, act.time);
            everyDayRefreshActionList.Add(act);
            return lastEveryDayRefreshActionUID;
        }

        /// <summary>
        /// Rebases every action to its latest occurrence at or before now, so occurrences missed
        /// while time was not calibrated are skipped rather than fired.
        /// </summary>
        public void ResetDailyAction()
        {
            for (int i = 0, length = everyDayRefreshActionList.Count; i < length; i++)
            {
                var act = everyDayRefreshActionList[i];
                act.lastDoActionTime = GetLastRefreshTime(Now, act.time);
                everyDayRefreshActionList[i] = act;
            }
            dailyActionNeedReset = false;
        }

        public void RemoveRefreshTimeAction(int uid)
        {
            int length = everyDayRefreshActionList.Count;
            for (int i = 0; i < length; ++i)
            {
                if (everyDayRefreshActionList[i].uid == uid)
                {
                    everyDayRefreshActionList.RemoveAt(i);
                    return;
                }
            }
        }

        private struct EveryDayRefreshAction
        {
            public int uid;
            public long time;
            public Action<int> doAction;
            public long lastDoActionTime;
        }

        private struct WaitTimeToAction
        {
            public float time;
            public System.Action doAction;
        }

        /// <summary>
        /// Places refreshenTime on the server day of curTime, then steps back whole days until it
        /// is no later than curTime. Example: at 03:00 with a refresh at 05:00, today's 05:00 is
        /// still ahead, so yesterday's 05:00 is returned.
        /// </summary>
        private long GetLastRefreshTime(long curTime, long refreshenTime)
        {
            long lastRefreshTime = BeginningOfDay(curTime);
            lastRefreshTime += refreshenTime;
            while (lastRefreshTime > curTime)
            {
                lastRefreshTime -= 86400;
            }
            return lastRefreshTime;
        }

        private void UpdateEveryDayRefreshAction(long curTime)
        {
            if (!dailyActionCanRefresh) return;

            for (int i = 0; i < everyDayRefreshActionList.Count; i++)
            {
                var act = everyDayRefreshActionList[i];
                // Fires once more than a full day has passed since the last occurrence. Example: a
                // 05:00 refresh last done yesterday at 05:00 fires at today 05:00:01, and its last
                // time becomes today 05:00. The new time is stored before the callback runs.
                if (curTime - act.lastDoActionTime > 86400)
                {
                    act.lastDoActionTime = GetLastRefreshTime(curTime, act.time);
                    everyDayRefreshActionList[i] = act;
                    act.doAction(act.uid);
                }
            }
        }

        /// <summary>
        /// lua marks the entries that ClearLuaAcrossDayRefreshAction removes in bulk.
        /// </summary>
        private struct AcrossDayRefreshActon
        {
            public int uid;
            public Action<int> doAction;
            public bool lua;
        }

        /// <summary>
        /// Uses its own uid counter starting at 1, and returns 0 for a null action.
        /// </summary>
        public int AddAcrossDayRefreshAction(System.Action<int> action, bool lua = false)
        {
            if (action == null)
            {
                LogMan.Crash("AddAcrossDayRefreshAction called but action is null!");
                return 0;
            }
            AcrossDayRefreshActon act = new AcrossDayRefreshActon();
            act.uid = ++lastAcrossDayRefreshActionUID;
            act.doAction = action;
            act.lua = lua;
            acrossDayRefreshActons.Add(act);
            return lastAcrossDayRefreshActionUID;
        }

        public void RemoveAcrossDayRefreshAction(int uid)
        {
            int length = acrossDayRefreshActons.Count;
            for (int i = 0; i < length; ++i)
            {
                if (acrossDayRefreshActons[i].uid == uid)
                {
                    acrossDayRefreshActons.RemoveAt(i);
                    return;
                }
            }
        }
        public void ClearLuaAcrossDayRefreshAction()
        {
            // Walks backwards so RemoveAt does not shift entries that are still to be checked.
            for (int i = acrossDayRefreshActons.Count - 1; i >= 0; i--)
            {
                if (acrossDayRefreshActons[i].lua) acrossDayRefreshActons.RemoveAt(i);
            }
        }

        public bool IsContainAcrossDayRefreshAction(int uid)
        {
            int length = acrossDayRefreshActons.Count;
            for (int i = 0; i < length; ++i)
            {
                if (acrossDayRefreshActons[i].uid == uid)
                {
                    return true;
                }
            }
            return false;
        }

        private void UpdateAcrossDayRefreshAction(long curTime, float delta)
        {
            // Called at most once per server second from Update, and does nothing until
            // calibration has enabled it.
            if (!dailyActionCanRefresh) return;
            switch (acrossDayState)
            {
                case AcrossDayState.WAITREFRESH:
                    // && binds tighter than ||. The first clause fires when the previous check was
                    // within the first SEND_INTERVAL_TIME seconds of the server day and this one
                    // is past them. The second fires when RoleMan's recorded refresh lies in an
                    // earlier server day, once the current day is past those seconds.
                    if (lastAcrossDayRefreshTime <= SEND_INTERVAL_TIME && TimeOfDay() > SEND_INTERVAL_TIME
                        || Bean<RoleMan>.Instance.LastAcrossDayRefreshTime > 0 && TimeOfDay() > SEND_INTERVAL_TIME && IsMoreThanOneDay(Now, Bean<RoleMan>.Instance.LastAcrossDayRefreshTime))    // 跨天判断
                    {
                        OnChangeAcrossDayState(AcrossDayState.WAITPROTOCOL);
                    }
                    break;
                case AcrossDayState.WAITPROTOCOL:
                    // sendTime starts at 0 and is reset to 0 on each confirmation. So the first
                    // request goes out on the first call with a positive delta, and later ones
                    // after every SEND_INTERVAL_TIME seconds of summed delta.
                    if ((sendTime -= delta) < 0)
                    {
                        CommitTimeIsFlying();
                        sendTime = SEND_INTERVAL_TIME;
                    }
                    break;
                case AcrossDayState.CANREFRESH:
                    // The state moves on before the callbacks run, so they run once per
                    // confirmation. Each call is wrapped so that one failing callback does not
                    // stop the rest.
                    OnChangeAcrossDayState(AcrossDayState.WAITACROSSDAY);
                    for (int i = 0; i < acrossDayRefreshActons.Count; ++i)
                    {
                        AcrossDayRefreshActon action = acrossDayRefreshActons[i];
                        try
                        {
                            action.doAction(action.uid);
                        }
                        catch (Exception e)
                        {
                            LogMan.Error("跨天刷新出错：id {0}\n{1}", action.uid, e.Message);
                            // 异常不进行抛出
                        }
                    }
                    break;
                case AcrossDayState.WAITACROSSDAY:
                    // Returns to watching once a new server day has started after the confirmed
                    // time.
                    if (IsMoreThanOneDay(Now, lastRecvTime)) OnChangeAcrossDayState(AcrossDayState.WAITREFRESH);
                    break;
            }
            // Stored after every check, whatever the state, for use by the first WAITREFRESH
            // clause on the next check.
            lastAcrossDayRefreshTime = (int)TimeOfDay();//不要使用服务器返回的 lastAcrossDayRefreshTime
        }

        private void CommitTimeIsFlying()
        {
            // Sent through SyncCommit, and the reply comes back to RecvTimeIsFlying.
            TaskTimeIsFlying task = new TaskTimeIsFlying();
            task.OnFinish(RecvTimeIsFlying);
            NetworkMan.Instance.SyncCommit(task);
        }

        private void RecvTimeIsFlying(NetworkTask t)
        {
            TaskTimeIsFlying task = t as TaskTimeIsFlying;
            if (task != null && task.IsAccpeted)
            {
                TaskTimeIsFlying.Result result = (TaskTimeIsFlying.Result)task.GetResult();
                // A reply is accepted only when its time falls in the same server day as now.
                if (IsInSameDay(result.t, Now))
                {
                    OnRecvTimeIsFlying(result.t);
                }
            }
        }

        /// <summary>
        /// Reached from a reply or from the background task's push event, and moves to CANREFRESH
        /// from any state. Storing the time in RoleMan stops the second WAITREFRESH clause from
        /// triggering again that day. Resetting sendTime to 0 lets the next request cycle start at
        /// once.
        /// </summary>
        private void OnRecvTimeIsFlying(long time)
        {
            OnChangeAcrossDayState(AcrossDayState.CANREFRESH);
            Bean<RoleMan>.Instance.LastAcrossDayRefreshTime = time;
            sendTime = 0;
            lastRecvTime = time;
        }

        private void OnChangeAcrossDayState(AcrossDayState state)
        {
            acrossDayState = state;
        }
    }
}
