/*
 * Keeps the client-side state for the faction war and drives its panels: it issues the war's
 * network requests, stores login data such as battle counts, achievements and cross-server
 * standing, and hands server answers and pushed changes to the UI through its FFAction fields. The
 * war calendar comes from the rounds in Config.factionwarconst. Round picks the current one, and
 * the apply, war and warring periods are rebuilt from it on every read, relative to the start of
 * today. OnInit registers background tasks, daily-reset callbacks and login hooks. Login then
 * fetches the war data, and a per-second tick keeps the attack-count recovery current. Midnight
 * callbacks clear the daily counters and end cross-server eligibility after the normal round.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// Panels subscribe to the FFAction fields below. Each is checked for null before it is raised,
    /// so raising one with no subscriber is skipped.
    /// </summary>
    public class FactionWarMan : Bean<FactionWarMan>
    {
        public FFAction<List<GFactionCrossServerFaction>> OnGetCrossServerContentants;
        public FFAction<List<WarGroupReportsInfo>> OnGetReports;
        public FFAction<object, FactionWarMainPanelEventArgs> OnUpdateMainPanel;
        public FFAction<object, FactionWarAreaPanelEventArgs> OnUpdateAreaPanel;
        public FFAction<object, FactionWarMapPanelEventArgs> OnUpdateMapPanel;
        public FFAction<object, FactionResrcDetailPanelEventArgs> OnUpdateResrcDetailPanel;
        public FFAction<object, FactionWarPersonalEventArgs> OnUpdatePersonalRecords;
        public FFAction OnUpdateIntelligenceHint;
        public FFAction OnClickRevengeBtn;
        public FFAction UpdateMyLeftBattleCount;
        public FFAction OnCanOpenCrossServer;
        public FFAction OnCrossServerClose;

        /// <summary>
        /// Set from the login data and by the cross-server qualified notice. It is cleared by
        /// LocalMidnightReset on the day after the normal round's end day.
        /// </summary>
        public bool CanAttendCrossServer = false;
        public bool CrossServerViewed = false;
        public bool ReportViewed = false;

        private const long SECONDS_PER_DAY = 86400;

        /// <summary>
        /// Handle returned by AddAcrossDayRefreshAction. RecvRoleLogout uses it to remove the
        /// midnight reset, then zeroes it.
        /// </summary>
        private int refreshTimeEventUID;
        /// <summary>
        /// Last value reported through UpdateMyLeftBattleCount. The listeners are raised only when
        /// the recovered count changes, not on every tick.
        /// </summary>
        private int oldAttackCountIncToday = 0;
        /// <summary>
        /// Battles recovered so far today since the war opened. It is recomputed each second and
        /// added to the daily allowance in LeftBattleCountToday.
        /// </summary>
        private int attackCountIncToday = 0;
        private bool hasNewBattleRecord = false;
        public DataFactionWarSelfInfo SelfInfo { get; set; }

        public bool TryConquerOccupiedButFull = false;

        /// <summary>
        /// The current area and map the panels are viewing. CommitMapPanelData overwrites
        /// CurMapIndex before each map request.
        /// </summary>
        public FactionWarAreaType CurAreaType = FactionWarAreaType.Dragon;
        public int CurMapIndex = 1;

        private List<MainPanelAreaInfo> areaInfos = new List<MainPanelAreaInfo>();
        /// <summary>
        /// Every configured achievement with its obtained flag. It stays sorted by
        /// AchievementCompareFunc after each rebuild or update.
        /// </summary>
        private List<DataFactionWarAchievementItem> achievementsData = new List<DataFactionWarAchievementItem>();
        private const string gradeAwardIntervalStr = "ui.faction.war.awards.interval";
        private const string gradeAwardIntervalSingleStr = "ui.faction.war.awards.interval.single";

        public int GradeIndex { get; set; }
        public int BoughtBattleCount = 0;
        public int UsedBattleCount = 0;
        public int CurScore { get; set; }
        public List<DataFactionWarRank> RankingList { get; set; }
        public int BattleObtainScore { get; set; }
        public bool AppliedCurSeason
        {
            get
            {
                return Bean<LocalUserFactionMan>.Instance.AppliedWarSeasonRound == CurFactionWarSeasonRound;
            }
        }
        public string TimeFormatHHMM { get { return "HH:mm"; } }
        /// <summary>
        /// Multiplier for the current grade. Grade 0 uses firstGradeBonusTimes, grade 1 uses
        /// secondGradeBonusTimes, and any other index gives 1.
        /// </summary>
        public int GradeTimes
        {
            get
            {
                ConfFactionWarConst factionWarConst = Config.factionwarconst;
                return GradeIndex == 0 ? factionWarConst.firstGradeBonusTimes : (GradeIndex == 1 ? factionWarConst.secondGradeBonusTimes : 1);
            }
        }
        /// <summary>
        /// Counts whole days between the start of the server's birth day and the start of today.
        /// For example, birth day 00:00 and today 00:00 ten days later give 864000 / 86400 = 10,
        /// which unlocks the cross-server war when crossServerOpenDays is 10 or less.
        /// </summary>
        public bool CrossServerUnlocked
        {
            get
            {
                long todayBeginning = Bean<TimeMan>.Instance.BeginningOfToday();
                long serverBornDayBeginning = Bean<TimeMan>.Instance.BeginningOfDay(ServreBornTime);
                long serverLaunchedDays = (todayBeginning - serverBornDayBeginning) / SECONDS_PER_DAY;
                return serverLaunchedDays >= Config.factionwarconst.crossServerOpenDays;
            }
        }

        /// <summary>
        /// True when qualified for cross-server while the round chosen by Round is not flagged
        /// isForCrossServer.
        /// </summary>
        public bool AttendingCrossServer
        {
            get
            {
                return CanAttendCrossServer && !Round.isForCrossServer;
            }
        }

        /// <summary>
        /// True when qualified for cross-server and the round chosen by Round is flagged
        /// isForCrossServer.
        /// </summary>
        public bool CSQualifiedButInNormalRound
        {
            get
            {
                return CanAttendCrossServer && Round.isForCrossServer;
            }
        }

        private string applySuccessStr = "ui.faction.war.apply.success";
        public string notInWarPeroidStr = "ui.faction.war.not.in.war.period";

        /// <summary>
        /// Score added for attacking another player's point, taken from the score tiers at the next
        /// attack number, UsedBattleCount + 1. With tiers 1→10, 3→20 and 5→30 and two battles used,
        /// the loop takes 10, then 20, and stops at 5 &gt; 3, giving 20. This holds only if entries
        /// come in ascending attackCount order, because the loop stops at the first larger one.
        /// With no tier at or below, the result is 0.
        /// </summary>
        private int AttackCountScore
        {
            get
            {
                ObjectDictionary<int, ConfFactionWarAttackCountScore> countScoreDict = Config.ReadFullDict<ConfFactionWarAttackCountScore>();
                IEnumerator<ConfFactionWarAttackCountScore> enumerator = countScoreDict.Values.GetEnumerator();
                int res = 0;
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.attackCount > UsedBattleCount + 1)
                    {
                        break;
                    }
                    res = enumerator.Current.score;
                }
                return res;
            }
        }

        /// <summary>
        /// Daily allowance plus recovered battles plus bought ones, minus the battles used. For
        /// example, 5 + 2 - 4 + 1 = 4.
        /// </summary>
        public int LeftBattleCountToday
        {
            get
            {
                return Config.factionwarconst.combatTimeEveryday + attackCountIncToday - UsedBattleCount + BoughtBattleCount;
            }
        }

        /// <summary>
        /// The server-reported flag is honoured only while IsInWarringState, so outside the
        /// fighting window the slot always reads as unavailable.
        /// </summary>
        public bool ResrcPtSlotAvailable
        {
            get
            {
                return resrcPtSlotAvailable && IsInWarringState;
            }
            set
            {
                resrcPtSlotAvailable = value;
            }
        }

        /// <summary>
        /// Every set raises OnUpdateIntelligenceHint, even when the value does not change, so the
        /// hint UI is refreshed on each login and each hint push.
        /// </summary>
        public bool HasNewBattleRecord
        {
            get
            {
                return hasNewBattleRecord;
            }
            set
            {
                hasNewBattleRecord = value;
                if(OnUpdateIntelligenceHint != null)
                {
                    OnUpdateIntelligenceHint();
                }
            }
        }
        
        /// <summary>
        /// Highest score reached today. CanGetAchievementAward compares it with each achievement's
        /// requiredScore. It is zeroed by ResetDailyData and replaced by the peak-score push.
        /// </summary>
        public int PeakScoreToday { get; set; }

        public PanelType CurPanel { get; set; }
        
        /// <summary>
        /// One report section paired with its rank rows, built in RecvWarReports and passed to
        /// OnGetReports.
        /// </summary>
        public class WarGroupReportsInfo
        {
            public FactionWarGroupType section;
            public List<DataRank> groupReports;
            public WarGroupReportsInfo(FactionWarGroupType section, List<DataRank> reports)
            {
                this.section = section;
                this.groupReports = reports;
            }
        }

        public class WarReportListItemData
        {
            public int group;
            public List<DataRank> rankData = new List<DataRank>();
        }

        public class LogItemData
        {
            public long time;
            public string attackerFactionName;
            public string attackerName;
            public string defenderFactionName;
            public string defenderName;
            public string position;
            public int winStreak;

            public LogItemData(long time, string attackerFactionName, string attackerName, string defenderFactionName, string defenderName, string position)
            {
                this.time = time;
                this.attackerFactionName = attackerFactionName;
                this.attackerName = attackerName;
                this.defenderName = defenderName;
                this.defenderFactionName = defenderFactionName;
                this.position = position;
            }
        }
        public class AchievementItemData
        {
            public bool achieved;
        }

        /// <summary>
        /// Per-area summary for the main panel, returned by AreaInfos.
        /// </summary>
        public class MainPanelAreaInfo
        {
            public string areaName;
            public long openDateTime;
            public bool hasMyResourcePt;
            public bool isFighting;

            public MainPanelAreaInfo(string areaName, long openDateTime, bool hasMyResourcePt, bool isFighting)
            {
                this.areaName = areaName;
                this.openDateTime = openDateTime;
                this.hasMyResourcePt = hasMyResourcePt;
                this.isFighting = isFighting;
            }
        }

        public enum ResrcPtSituation
        {
            Empty, Occupied
        }

        /// <summary>
        /// Rebuilds the achievement list from the full config dictionary, with every entry
        /// unobtained. It then marks the ids in achievementsObtained and sorts. Passing null, as
        /// MidnightReset does, leaves all of them unobtained.
        /// </summary>
        private void InitAchievementListData(List<int> achievementsObtained)
        {
            achievementsData.Clear();
            IEnumerator<ConfFactionWarAchievement> enumerator = Config.ReadFullDict<ConfFactionWarAchievement>().Values.GetEnumerator();
            while (enumerator.MoveNext())
            {
                achievementsData.Add(new DataFactionWarAchievementItem{ confAchievement = enumerator.Current, gotAward = false});
            }
            if (achievementsObtained != null)
            {
                for (int i = 0; i < achievementsObtained.Count; i++)
                {
                    DataFactionWarAchievementItem pack = achievementsData.Find(x => x.confAchievement.id == achievementsObtained[i]);
                    pack.gotAward = true;
                }
            }
            // The sort moves obtained entries behind unobtained ones so that claimable items come
            // first.
            achievementsData.Sort(AchievementCompareFunc);
        }

        /// <summary>
        /// Marks a single achievement obtained after its award is received, then re-sorts so it
        /// drops behind the unobtained entries.
        /// </summary>
        public void UpdateAchievementListData(ConfFactionWarAchievement gotAwardConf)
        {
            DataFactionWarAchievementItem pack = achievementsData.Find(x => x.confAchievement.id == gotAwardConf.id);
            pack.gotAward = true;
            achievementsData.Sort(AchievementCompareFunc);
        }

        /// <summary>
        /// Orders unobtained before obtained, then by ascending config id. For example, ids 3
        /// (obtained), 1 and 2 (unobtained) sort as 1, 2, 3.
        /// </summary>
        private static int AchievementCompareFunc(DataFactionWarAchievementItem lhv, DataFactionWarAchievementItem rhv)
        {
            if (lhv.gotAward && !rhv.gotAward)
            {
                return 1;
            }
            else if (!lhv.gotAward && rhv.gotAward)
            {
                return -1;
            }
            return lhv.confAchievement.id < rhv.confAchievement.id ? -1 : 1;
        }

        public List<DataFactionWarAchievementItem> GetAchievementListData()
        {
            return achievementsData;
        }

        /// <summary>
        /// Qualified for cross-server and the current time is still before the open time on the
        /// normal round's end day.
        /// </summary>
        private bool CSQualifiedAndBeforeCSWarBegin
        {
            get
            {
                return CanAttendCrossServer && IsBeforeCSRound(true);
            }
        }

        /// <summary>
        /// Players who are not cross-server qualified can always enter the normal war. Qualified
        /// players can enter only until the cut-off checked by IsBeforeCSRound(true).
        /// </summary>
        public bool CanEnterNormalWar
        {
            get
            {
                return CSQualifiedAndBeforeCSWarBegin || !CanAttendCrossServer;
            }
        }

        /// <summary>
        /// Uses the first round in config order without isForCrossServer. The cut-off is that
        /// round's warEndDay in the current week plus the .Seconds value of either warOpenTime
        /// (when openTimeDDL is true) or warEndTime.
        /// </summary>
        public bool IsBeforeCSRound(bool openTimeDDL)
        {
            ConfFactionWarRound normalRound = null;
            for (int i = 0; i < ConstConfig.Rounds.Length; i++)
            {
                if (!ConstConfig.Rounds[i].isForCrossServer)
                {
                    normalRound = ConstConfig.Rounds[i];
                    break;
                }
            }
            if (openTimeDDL)
            {
                return Bean<TimeMan>.Instance.Now < GetBeginningOfDayOfWeek(normalRound.warEndDay) + ConstConfig.warOpenTime.Seconds;
            }
            else
            {
                return Bean<TimeMan>.Instance.Now < GetBeginningOfDayOfWeek(normalRound.warEndDay) + ConstConfig.warEndTime.Seconds;
            }
        }

        /// <summary>
        /// The window runs from midnight of the war's begin day, not from its open time, to
        /// WarDatePeriod.EndDate. It also requires that the player applied for the current season.
        /// </summary>
        public bool IsInFactionWarDays()
        {
            long beginTime = Bean<TimeMan>.Instance.BeginningOfDay(WarDatePeriod.beginDate);
            long endTime = WarDatePeriod.EndDate;
            long now = Bean<TimeMan>.Instance.Now;
            return AppliedCurSeason && now >= beginTime && now <= endTime;
        }

        /// <summary>
        /// Outside the one-day apply window, this clears the FactionWarEnrollOpen setting so a
        /// stale value does not carry into the next window. Inside the window, it is true only when
        /// the player has not applied this season and that setting is not set.
        /// </summary>
        public bool CanApplyFactionWar()
        {
            bool appliable = ApplyDatePeriod.Within(Bean<TimeMan>.Instance.Now);
            if (!appliable)
            {
                if (Bean<SettingsMan>.Instance.FactionWarEnrollOpen)
                {
                    Bean<SettingsMan>.Instance.FactionWarEnrollOpen = false;
                }
                return false;
            }
            return !AppliedCurSeason && !Bean<SettingsMan>.Instance.FactionWarEnrollOpen;
        }

        /// <summary>
        /// True as soon as any unobtained achievement has a requiredScore at or below today's peak
        /// score.
        /// </summary>
        public bool CanGetAchievementAward()
        {
            for (int i = 0; i < achievementsData.Count; i++)
            {
                if (!achievementsData[i].gotAward)
                {
                    if (PeakScoreToday >= achievementsData[i].confAchievement.requiredScore)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Stores a begin time and a length in the same units as TimeMan.Now. The war periods reuse
        /// one instance each and overwrite it in their getters.
        /// </summary>
        public class DateTimePeriod
        {
            public long beginDate = 0;
            public long lastingTime = 0;
            public long EndDate { get { return beginDate + lastingTime; } }
            public void SetDatePeriod(long date, long timeSpan)
            {
                beginDate = date;
                lastingTime = timeSpan;
            }
            /// <summary>
            /// Both ends are inclusive, so the exact begin and end instants count as inside.
            /// </summary>
            public bool Within(long dateTime)
            {
                return dateTime >= beginDate && dateTime <= EndDate;
            }
        }

        public class BattleBothSidesBuff
        {
            public float attakcerATKBuff;
            public float attakcerDEFBuff;
            public float defenderATKBuff;
            public float defenderDEFBuff;
        }

        /// <summary>
        /// Wraps a count in the buff label. For example, 5 gives "+ 5%".
        /// </summary>
        public string FormatCityBuff(string count)
        {
            return string.Format("+ {0}%", count);
        }

        public string FormatCityBuff(int count)
        {
            return FormatCityBuff(count.ToString());
        }

        public ConfFactionWarConst ConstConfig
        {
            get
            {
                return Config.factionwarconst;
            }
        }

        public int CityLevelThreshold
        {
            get
            {
                return Config.factionwarconst.cityFlagThreshold;
            }
        }
        
        public enum PanelType
        {
            None,
            Main,
            Area,
            Map
        }

        /// <summary>
        /// Picks the first configured round whose end day (placed in the current week by
        /// GetBeginningOfDayOfWeek) has not yet fully passed, that is, end-day midnight plus one
        /// day is still in the future. If every round has passed, it falls back to the last one.
        /// WarDatePeriod, WarringDatePeriod, ApplyDatePeriod and CurFactionWarSeasonRound all
        /// depend on it.
        /// </summary>
        public ConfFactionWarRound Round
        {
            get
            {
                for(int i = 0; i < ConstConfig.Rounds.Length; ++i)
                {
                    if(Bean<TimeMan>.Instance.Now < GetBeginningOfDayOfWeek(ConstConfig.Rounds[i].warEndDay) + SECONDS_PER_DAY)
                    {
                        return ConstConfig.Rounds[i];
                    }
                }
                return ConstConfig.Rounds[ConstConfig.Rounds.Length - 1];
            }
        }
        /// <summary>
        /// Each read resets the shared instance to the start of the current round's apply day and a
        /// length of TimePeriod(1, 0, 0, 0). A reference kept from an earlier read therefore
        /// changes on the next read. A value set through the setter is overwritten on the next get.
        /// </summary>
        public DateTimePeriod ApplyDatePeriod
        {
            get
            {
                applyDatePeriod.beginDate = GetBeginningOfDayOfWeek(Round.applyDay);
                applyDatePeriod.lastingTime = TimeUtil.TimePeriod(1, 0, 0, 0);
                return applyDatePeriod;
            }
            set
            {
                applyDatePeriod = value;
            }
        }
        /// <summary>
        /// Starts at warOpenTime on the round's begin day. The length adds the begin-to-end day gap
        /// plus one day, then subtracts the open time, so EndDate lands at the midnight after
        /// warEndDay. For example, with begin Wednesday, end Friday and open at 10:00, the span is
        /// 2d + 1d - 10h = 62h, which runs to Saturday 00:00.
        /// </summary>
        public DateTimePeriod WarDatePeriod
        {
            get
            {
                long openTimeInSeconds = (long)Config.factionwarconst.warOpenTime.ToTimeSpan().TotalSeconds;
                _warDatePeriod.beginDate = GetBeginningOfDayOfWeek(Round.warBeginDay) + openTimeInSeconds;
                long endTime = TimeUtil.TimePeriod(TimeUtil.GetDayOfWeek(Round.warEndDay) - TimeUtil.GetDayOfWeek(Round.warBeginDay), 0, 0, 0) + TimeUtil.TimePeriod(1, 0, 0, 0);
                _warDatePeriod.lastingTime = endTime - openTimeInSeconds;
                return _warDatePeriod;
            }
            set
            {
                _warDatePeriod = value;
            }
        }

        /// <summary>
        /// Covers only the begin day, from warOpenTime to warEndTime. With 10:00 and 22:00, that is
        /// 12 hours. It gates ResrcPtSlotAvailable through IsInWarringState.
        /// </summary>
        public DateTimePeriod WarringDatePeriod
        {
            get
            {
                long openTimeInSeconds = (long)Config.factionwarconst.warOpenTime.ToTimeSpan().TotalSeconds;
                long truceTimeInSeconds = (long)Config.factionwarconst.warEndTime.ToTimeSpan().TotalSeconds;
                _warringDatePeriod.beginDate = GetBeginningOfDayOfWeek(Round.warBeginDay) + openTimeInSeconds;
                _warringDatePeriod.lastingTime = truceTimeInSeconds - openTimeInSeconds;
                return _warringDatePeriod;
            }
            set
            {
                _warringDatePeriod = value;
            }
        }

        /// <summary>
        /// Backing instances handed out by the period getters. They are mutated in place rather
        /// than replaced on each read.
        /// </summary>
        private DateTimePeriod applyDatePeriod = new DateTimePeriod();
        private DateTimePeriod _warDatePeriod = new DateTimePeriod();
        private DateTimePeriod _warringDatePeriod = new DateTimePeriod();

        /// <summary>
        /// Packs a season key. The upper 32 bits hold the week number counted from the Monday of
        /// the server's launch week, starting at 1, and the lower bits hold Round.id. For example,
        /// two weeks after the launch Monday gives 14 / 7 + 1 = 3, so the key is (3 &lt;&lt; 32) +
        /// id. AppliedCurSeason compares the stored enrollment against this value.
        /// </summary>
        public long CurFactionWarSeasonRound
        {
            get
            { 
                long serverLaunchDate = Bean<TimeMan>.Instance.BeginningOfGivenDateMonday(ServreBornTime);
                long currMonday = Bean<TimeMan>.Instance.BeginningOfGivenDateMonday(Bean<TimeMan>.Instance.Now);
                long round = TimeUtil.DaysInTimeSpan(currMonday - serverLaunchDate) / 7 + 1;
                return (round << 32) + Round.id;
            }
        }

        /// <summary>
        /// Moves today's midnight by the difference between the TimeUtil.GetDayOfWeek indices of
        /// the target day and today. The result therefore falls in the current week as that index
        /// defines it, and can lie in the past.
        /// </summary>
        public long GetBeginningOfDayOfWeek(DayOfWeek day)
        {
            long todayBeginning = Bean<TimeMan>.Instance.BeginningOfToday();
            return TimeUtil.AddDaysToTimePoint(todayBeginning, TimeUtil.GetDayOfWeek(day) - TimeUtil.GetDayOfWeek(Bean<TimeMan>.Instance.DayOfWeek()));
        }

        /// <summary>
        /// Counts from the start of the last Sunday, adding warBeginDay's TimeUtil.GetDayOfWeek
        /// index as days and then the .Seconds value of warOpenTime. UpdateAttackCountIncToday
        /// treats any time before this as "war not open".
        /// </summary>
        public long CurWarLaunchedDateTime
        {
            get
            {
                return TimeUtil.AddDaysToTimePoint(Bean<TimeMan>.Instance.BeginningOfLastSunday(), TimeUtil.GetDayOfWeek(Round.warBeginDay)) + ConstConfig.warOpenTime.Seconds;
            }
        }

        /// <summary>
        /// Start of the round's end day, counted from the last Sunday the same way as
        /// CurWarLaunchedDateTime, with no time of day added.
        /// </summary>
        public long CurWarEndDate
        {
            get
            {
                return TimeUtil.AddDaysToTimePoint(Bean<TimeMan>.Instance.BeginningOfLastSunday(), TimeUtil.GetDayOfWeek(Round.warEndDay));
            }
        }
        public bool IsInWarringState
        {
            get
            {
                return WarringDatePeriod.Within(Bean<TimeMan>.Instance.Now);
            }
        }
        public bool IsInWarState
        {
            get
            {
                return WarDatePeriod.Within(Bean<TimeMan>.Instance.Now);
            }
        }


        /// <summary>
        /// Set from the connected server's bornTime at login. CrossServerUnlocked and
        /// CurFactionWarSeasonRound use it as the server's start.
        /// </summary>
        public long ServreBornTime { get; set; }

        public PlayerId RoleId { get; private set; }
        public EnhancedFactionId FactionId { get; private set; }

        /// <summary>
        /// Replaced as a whole by either SetCurOccupiedResrcPts overload. TryOccupyResrcPt compares
        /// its count with OccupiedResourcePtCapacity.
        /// </summary>
        private List<DataFactionWarResrcPtPosition> curOccupiedResrcPts = new List<DataFactionWarResrcPtPosition>();

        public List<DataFactionWarResrcPtPosition> GetCurOccupiedResrcPts()
        {
            return curOccupiedResrcPts;
        }

        /// <summary>
        /// Copies the items so the stored list does not share storage with the caller's TempList.
        /// </summary>
        public void SetCurOccupiedResrcPts(TempList<DataFactionWarResrcPtPosition> resrcPts)
        {
            curOccupiedResrcPts.Clear();
            for (int i = 0; i < resrcPts.Count; ++i)
            {
                curOccupiedResrcPts.Add(resrcPts[i]);
            }
        }

        public void SetCurOccupiedResrcPts(List<DataFactionWarResrcPtPosition> resrcPts)
        {
            curOccupiedResrcPts.Clear();
            for (int i = 0; i < resrcPts.Count; ++i)
            {
                curOccupiedResrcPts.Add(resrcPts[i]);
            }
        }

        private bool resrcPtSlotAvailable = false;

        public int OccupiedResourcePtLimit
        {
            get
            {
                return ConstConfig.occupiedResourcePointsLimit;
            }
        }

        public DataFactionWarResrcPtPosition AttackingResrcPtPosition { get; set; }

        /// <summary>
        /// App Store servers always get the configured occupiedResourcePointsLimit. Other servers
        /// use the VIP privilege for the current VIP level, and a value of 0 there falls back to
        /// initialOpenResrcPt.
        /// </summary>
        public int OccupiedResourcePtCapacity
        {
            get
            {
                if(Bean<ServerMan>.Instance.IsAppStore())
                {
                    return Config.factionwarconst.occupiedResourcePointsLimit;
                }
                int capacity = Bean<VIPMan>.Instance.GetPrivilegeValue(ConfVIP.PrivilegeType.FACTION_WAR_ADDITIONAL_RESRCPT_SLOT, Bean<VIPMan>.Instance.GetVIPLevel());
                if(capacity != 0)
                {
                    return capacity;
                }
                return Config.factionwarconst.initialOpenResrcPt;
            }
        }

        public List<MainPanelAreaInfo> AreaInfos
        {
            get
            {
                return areaInfos;
            }
        }

        /// <summary>
        /// Joins the localized area, map and city names with spaces. The ids are cast to int for
        /// the config lookups.
        /// </summary>
        public string GetCityName(FactionWarAreaType areaType, long mapId, long cityId)
        {
            ConfFactionWarArea area = Config.Get_E<FactionWarAreaType, ConfFactionWarArea>(areaType);
            ConfFactionWarMap map = Config.Get<ConfFactionWarMap>((int)mapId);
            ConfFactionWarCity city = Config.Get<ConfFactionWarCity>((int)cityId);
            StringBuilder sb = ObjectPool<StringBuilder>.Alloc();
            // A pooled StringBuilder may still hold text from an earlier use, so it is cleared
            // before formatting. It goes back to the pool only after ToString has copied the
            // result.
            sb.Length = 0;
            sb.AppendFormat("{0} {1} {2}", Locale.L(area.areaName), Locale.L(map.mapName), Locale.L(city.cityName));
            string result = sb.ToString();
            ObjectPool<StringBuilder>.Dealloc(sb);
            return result;
        }

        private BattleBothSidesBuff bothSidesBuff = new BattleBothSidesBuff();

        public BattleBothSidesBuff BothSidesBuff
        {
            get
            {
                return bothSidesBuff;
            }
            set
            {
                bothSidesBuff = value;
            }
        }

        /// <summary>
        /// Each background task is created and registered before its Instance is subscribed to,
        /// because the handlers are attached to the object that CreateInstance produced.
        /// </summary>
        public override void OnInit()
        {
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionWarEnd>.CreateInstance());
            BackgroundSingletonTask<BGTaskFactionWarEnd>.Instance.FactionWarEnd += OnFactionWarEnd;

            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionWarPanelDataChanged>.CreateInstance());
            BackgroundSingletonTask<BGTaskFactionWarPanelDataChanged>.Instance.PanelDataChanged += OnPanelDataChanged;

            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskMyLeftBattleCountDataChanged>.CreateInstance());

            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionWarHintChanged>.CreateInstance());
            BackgroundSingletonTask<BGTaskFactionWarHintChanged>.Instance.FactionWarHintChanged += OnFactionWarHintChanged;

            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionWarPeakScoreChanged>.CreateInstance());
            BackgroundSingletonTask<BGTaskFactionWarPeakScoreChanged>.Instance.FactionWarPeakScoreChanged += OnFactionWarPeakScoreChanged;

            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionWarCrossServerQualifiedNotity>.CreateInstance());
            BackgroundSingletonTask<BGTaskFactionWarCrossServerQualifiedNotity>.Instance.CanAttendCrossServer += OnCanAttendCrossServer;

            Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
            Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;

            Bean<LocalUserFactionMan>.Instance.GainedMembership += OnGainedMembership;
            
            // The handle is kept so that logout can remove the across-day reset. A refresh action
            // is also registered at time 0 for the local weekday check.
            refreshTimeEventUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction(MidnightReset, false);

            Bean<TimeMan>.Instance.AddRefreshTimeAction(0, LocalMidnightReset);

        }

        /// <summary>
        /// Needs the connected server's data to be ready. It subscribes the per-second recovery
        /// tick, which RecvRoleLogout removes, and schedules the begin and truce notices at
        /// warOpenTime and warEndTime counted in seconds.
        /// </summary>
        private void RecvRoleBasicLoginSuccess(NetRoleData r)
        {
            ServreBornTime = Singleton<DataRun>.Instance.server.connected.bornTime;

            Bean<TimeMan>.Instance.SecondTickEvent += UpdateAttackCountIncToday;

            Bean<LocalNoticeMan>.Instance.AddNotice(LocalRollMsgType.FactionWarTruce, (long)ConstConfig.warEndTime.ToTimeSpan().TotalSeconds, new FactionWarTruceLocalNotice());
            Bean<LocalNoticeMan>.Instance.AddNotice(LocalRollMsgType.FactionWarBegin, (long)ConstConfig.warOpenTime.ToTimeSpan().TotalSeconds, new FactionWarBeginLocalNotice());

        }

        /// <summary>
        /// Undoes the login subscriptions. After this, the handle no longer refers to a registered
        /// action.
        /// </summary>
        private void RecvRoleLogout()
        {
            Bean<TimeMan>.Instance.RemoveAcrossDayRefreshAction(refreshTimeEventUID);
            Bean<TimeMan>.Instance.SecondTickEvent -= UpdateAttackCountIncToday;
            refreshTimeEventUID = 0;
        }

        private void OnGainedMembership()
        {
            CommitLoginDataGet();
        }

        private void UpdateAttackCountIncToday()
        {
            // Before this week's war opens, or before today's open time, the increment is held at
            // zero. Without this guard, the subtraction below would go negative and reduce the
            // number of left battles.
            if (Bean<TimeMan>.Instance.Now < CurWarLaunchedDateTime || Bean<TimeMan>.Instance.Now - Bean<TimeMan>.Instance.BeginningOfToday() < (long)Config.factionwarconst.warOpenTime.ToTimeSpan().TotalSeconds)
            {
                oldAttackCountIncToday = 0;
                attackCountIncToday = 0;
                return;
            }
            // Example: with open at 10:00 (36000 s), end at 22:00 (79200 s) and a one-hour
            // recovery interval, 13:30 (48600 s) gives (48600 - 36000) / 3600 = 3. Any time after
            // 22:00 is clamped to 79200 s, which gives 12.
            TimeSpan openTimeInSeconds = Config.factionwarconst.warOpenTime.ToTimeSpan();
            TimeSpan endTimeInSeconds = Config.factionwarconst.warEndTime.ToTimeSpan();
            long todayBeginning = Bean<TimeMan>.Instance.BeginningOfToday();
            long secondsInToday = Bean<TimeMan>.Instance.Now - todayBeginning;
            secondsInToday = secondsInToday < endTimeInSeconds.TotalSeconds ? secondsInToday : (long)endTimeInSeconds.TotalSeconds;
            // Both operands are cast to int, so the division truncates. Partial intervals do not
            // count.
            attackCountIncToday = (int)(secondsInToday - openTimeInSeconds.TotalSeconds) / (int)Config.factionwarconst.attackCountRecoveryInterval.ToTimeSpan().TotalSeconds;
            if (attackCountIncToday != oldAttackCountIncToday)
            {
                oldAttackCountIncToday = attackCountIncToday;
                if (UpdateMyLeftBattleCount != null)
                {
                    UpdateMyLeftBattleCount();
                }
            }
        }

        /// <summary>
        /// Returns false and sends nothing when the occupied count has reached
        /// OccupiedResourcePtCapacity.
        /// </summary>
        public bool TryOccupyResrcPt(ResrcPtSituation situation)
        {
            if (curOccupiedResrcPts.Count < OccupiedResourcePtCapacity)
            {
                if (situation == ResrcPtSituation.Occupied)
                {
                    // Taking an occupied point ends the faction battle dungeon through DungeonMan
                    // and reports a win.
                    Bean<DungeonMan>.Instance.CommitDungeonOver(DungeonPlayType.FactionBattle, true, true, false, 0, 0, null);
                }
                else
                {
                    // Taking an empty point sends an occupy request for AttackingResrcPtPosition,
                    // which the caller must have set beforehand.
                    CommitOccupyEmptyResrcPt((FactionWarAreaType)AttackingResrcPtPosition.areaIndex, AttackingResrcPtPosition.mapIndex, AttackingResrcPtPosition.resrcPtIndex);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        #region
        public bool CanShowReportInMainTown()
        {
            return !ReportViewed;
        }

        /// <summary>
        /// Both maps use the EnhancedFactionId comparer so that ids built separately from the same
        /// faction and server match.
        /// </summary>
        private readonly Dictionary<EnhancedFactionId, int> factionIdToFlagId = new Dictionary<EnhancedFactionId, int>(Singleton<EnhancedFactionIdEqualityComparer>.Instance);
        private readonly Dictionary<EnhancedFactionId, string> factionIdToName = new Dictionary<EnhancedFactionId, string>(Singleton<EnhancedFactionIdEqualityComparer>.Instance);

        /// <summary>
        /// Sorts the caller's rank list in place by faction id, then server id, and uses each
        /// position as the flag index. The indices then follow id order, not ranking. For example,
        /// (5,s2), (3,s1), (5,s1) map to 2, 0 and 1. Dictionary.Add throws if two entries compare
        /// equal.
        /// </summary>
        public void InitFactionFlagIdNames(GFactionBattleDataNotifyFactionRankList factions)
        {
            factionIdToFlagId.Clear();
            factionIdToName.Clear();
            factions.rankList.Sort(FactionInfoComparer);
            for (int i = 0; i < factions.rankList.Count; ++i)
            {
                GFactionBattleDataFactionRank rankInfo = factions.rankList[i];
                EnhancedFactionId factionId = new EnhancedFactionId(rankInfo.factionId, rankInfo.serverId);
                factionIdToFlagId.Add(factionId, i);
                factionIdToName.Add(factionId, rankInfo.factionName);
            }
        }

        /// <summary>
        /// Compares faction id first and server id second. Equal pairs return 1.
        /// </summary>
        private static int FactionInfoComparer(GFactionBattleDataFactionRank lFaction, GFactionBattleDataFactionRank rFaction)
        {
            if (lFaction.factionId == rFaction.factionId)
            {
                return lFaction.serverId < rFaction.serverId ? -1 : 1;
            }
            return lFaction.factionId < rFaction.factionId ? -1 : 1;
        }

        private List<int> myFactionOccpupiedCities = new List<int>();
        /// <summary>
        /// Keeps a reference to the occupiedCities list of the entry whose faction matches
        /// FactionId, not a copy. If no entry matches, the previous list stays.
        /// </summary>
        public void SetMyFactionOccupiedCities(List<DataFactionWarRank> factionInfos)
        {
            for (int i = 0; i < factionInfos.Count; ++i)
            {
                if (factionInfos[i].factionId == FactionId)
                {
                    myFactionOccpupiedCities = factionInfos[i].occupiedCities;
                }
            }
        }
        public List<int> GetMyFactionOccupiedCities()
        {
            return myFactionOccpupiedCities;
        }

        //-1 for error
        public int GetFlagIndex(EnhancedFactionId factionId)
        {
            // Asserts that InitFactionFlagIdNames has run. A faction missing from the map returns
            // -1.
            Global.Assert(factionIdToFlagId.Count != 0, "旗还没初始化");
            int index;
            if (factionIdToFlagId.TryGetValue(factionId, out index))
            {
                return factionIdToFlagId[factionId];
            }
            return -1;
        }

        // may returns null
        public string GetFactionName(EnhancedFactionId factionId)
        {
            // Same initialization check as GetFlagIndex. Unknown factions return null.
            Global.Assert(factionIdToName.Count != 0, "旗还没初始化");
            string factionName;
            if (factionIdToName.TryGetValue(factionId, out factionName))
            {
                return factionIdToName[factionId];
            }
            return null;
        }

        /// <summary>
        /// When both bounds are equal, it uses the single-rank string with one argument. Otherwise
        /// it uses the range string with both bounds.
        /// </summary>
        public string GetRankAwardInterval(int lowerBound, int upperBound)
        {
            if (upperBound == lowerBound)
            {
                return Locale.L(gradeAwardIntervalSingleStr, lowerBound);
            }
            return Locale.L(gradeAwardIntervalStr, lowerBound, upperBound);
        }

        public string GetResrcPtName(DataFactionWarResrcPtPosition resrcPtPos)
        {
            if (resrcPtPos != null)
            {
                return GetResrcPtName((FactionWarAreaType)resrcPtPos.areaIndex, resrcPtPos.mapIndex, resrcPtPos.resrcPtIndex);
            }
            return null;
        }

        /// <summary>
        /// mapIndex and resrcPtIndex are 1-based, so 1 selects the first map id and the first point
        /// name. fullname prefixes the area and map names.
        /// </summary>
        public string GetResrcPtName(FactionWarAreaType areaType, int mapIndex, int resrcPtIndex, bool fullname = true)
        {
            ConfFactionWarArea area = Config.Get_E<FactionWarAreaType, ConfFactionWarArea>(areaType);
            ConfFactionWarMap map = Config.Get<ConfFactionWarMap>(area.mapIds[mapIndex - 1]);
            if (fullname)
            {
                return Locale.L(area.areaName) + " " + Locale.L(map.mapName) + " " + Locale.L(map.names[resrcPtIndex - 1]);
            }
            return Locale.L(map.names[resrcPtIndex - 1]);
        }

        public string GetMapName(FactionWarAreaType areaType, int mapIndex)
        {
            ConfFactionWarArea area = Config.Get_E<FactionWarAreaType, ConfFactionWarArea>(areaType);
            ConfFactionWarMap map = Config.Get<ConfFactionWarMap>(area.mapIds[mapIndex - 1]);
            return Locale.L(area.areaName) + " " + Locale.L(map.mapName);
        }

        /// <summary>
        /// Searches the map's cities for one whose values contain the point index and returns that
        /// city's level. -1 means the point belongs to no city.
        /// </summary>
        private int GetFortLevel(FactionWarAreaType areaType, int mapIndex, int resrcPtIndex)
        {
            ConfFactionWarArea area = Config.Get_E<FactionWarAreaType, ConfFactionWarArea>(areaType);
            ConfFactionWarMap map = Config.Get<ConfFactionWarMap>(area.mapIds[mapIndex - 1]);
            for (int i = 0; i < map.cities.Length; ++i)
            {
                if (map.cities[i].values.Exists(x => x == resrcPtIndex))
                {
                    return Config.Get<ConfFactionWarCity>(map.cities[i].key).level;
                }
            }
            // GetResrcPtProduce treats -1 as a plain resource point.
            return -1;
        }

        #endregion

        #region
        public float GetResrcPtsProduce(List<DataFactionWarResrcPtPosition> resrcPts)
        {
            float produce = 0.0f;
            for (int i = 0; i < resrcPts.Count; ++i)
            {
                produce += GetResrcPtProduce((FactionWarAreaType)resrcPts[i].areaIndex, resrcPts[i].mapIndex, resrcPts[i].resrcPtIndex);
            }
            return produce;
        }

        /// <summary>
        /// Converts the output per production interval into output per hour. For example, a fort
        /// output of 4 with a 600-second interval gives 4 × (3600 / 600) = 24. Fort outputs are
        /// indexed by level - 1.
        /// </summary>
        public float GetResrcPtProduce(FactionWarAreaType type, int mapIndex, int resrcPtIndex)
        {
            int partialCount;
            int fortLevel = GetFortLevel(type, mapIndex, resrcPtIndex);
            if(fortLevel >= 0)
            {
                partialCount = Config.factionwarconst.fortOutputs[fortLevel - 1];
            }
            else
            {
                partialCount = Config.factionwarconst.resrcPtOutput;
            }
            TimeSpan span = Config.factionwarconst.resourceProduceInterval.ToTimeSpan();
            return partialCount * (3600 / (float)span.TotalSeconds);
        }

        /// <summary>
        /// Sums each occupied city's ponitsPerUnitTime, scaled to one hour the same way as points
        /// are.
        /// </summary>
        public float GetMyCitiesPerHourProduce()
        {
            float count = 0;
            TimeSpan span = Config.factionwarconst.resourceProduceInterval.ToTimeSpan();
            for (int i = 0; i < myFactionOccpupiedCities.Count; ++i)
            {
                ConfFactionWarCity city = Config.Get<ConfFactionWarCity>(myFactionOccpupiedCities[i]);
                count += city.ponitsPerUnitTime * (3600 / (float)span.TotalSeconds);
            }
            return count;
        }

        public float GetMyPerHourProduce(List<DataFactionWarResrcPtPosition> resrcPts)
        {
            return GetResrcPtsProduce(resrcPts) + GetMyCitiesPerHourProduce();
        }

        /// <summary>
        /// An unoccupied point gives 0, a point the player already holds gives its score, and
        /// another player's point adds the tiered AttackCountScore.
        /// </summary>
        public int GetExpectedScore(DataFactionWarOccupiedResrcPtBrief resrcPt)
        {
            if (resrcPt.occupyRoleId == default(PlayerId))
            {
                return 0;
            }
            else if (resrcPt.occupyRoleId == RoleId)
            {
                return resrcPt.score;
            }
            else
            {
                return resrcPt.score + AttackCountScore;
            }
        }

        /// <summary>
        /// Always returns a single result entry. On a win with a positive BattleObtainScore, the
        /// faction war score goes in first, followed by the configured win or lose bonuses.
        /// </summary>
        public List<GCostOrBonusResult> GetBattleBonus(bool win)
        {
            List<GCostOrBonusResult> result = new List<GCostOrBonusResult>();
            result.Add(new GCostOrBonusResult());
            List<GSpecificalBonus> allBonus = result[0].bonuses;
            if (BattleObtainScore > 0 && win)
            {
                allBonus.Add(new GSpecificalBonus { type = (int)EGoodsType.GOODS_FACTION_WAR_SCORE, count = BattleObtainScore });
            }
            ConfBonus[] conf = win ? Config.factionwarconst.winBonuses : Config.factionwarconst.loseBonuse;
            for (int i = 0; i < conf.Length; ++i)
            {
                allBonus.Add(new GSpecificalBonus { type = (int)conf[i].bonus_type, count = conf[i].bonus_count });
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Reads the weekday 20 seconds ahead, so a call that fires just before midnight counts as
        /// the coming day. On the day after the normal round ends, it drops cross-server
        /// eligibility and raises OnCrossServerClose.
        /// </summary>
        private void LocalMidnightReset(int uid)
        {
            long now = Bean<TimeMan>.Instance.Now + 20;
            DayOfWeek nowDay = Bean<TimeMan>.Instance.DayOfWeek(now);
            DayOfWeek csRoundNextDay = GetCrossServerRoundNextDay();
            LogMan.DebugLog("FactionWar locally cross day!! Current time is {0}, current dayOfWeek is {1}, CSRoundNextDay is {2}", now, nowDay, csRoundNextDay);
            ResetDailyData();
            if (CanAttendCrossServer && nowDay == csRoundNextDay)
            {
                CanAttendCrossServer = false;
                if (OnCrossServerClose != null)
                {
                    OnCrossServerClose();
                }
            }
        }

        /// <summary>
        /// Keeps the last round in config order without isForCrossServer, because the loop does not
        /// stop at a match, and returns the weekday after its warEndDay, wrapping Saturday (6) to
        /// Sunday (0).
        /// </summary>
        private DayOfWeek GetCrossServerRoundNextDay()
        {
            ConfFactionWarRound normalRound = null;
            for (int i = 0; i < ConstConfig.Rounds.Length; i++)
            {
                if (!ConstConfig.Rounds[i].isForCrossServer)
                {
                    normalRound = ConstConfig.Rounds[i];
                }
            }
            return (DayOfWeek)(((int)normalRound.warEndDay + 1) % 7);
        }

        /// <summary>
        /// The across-day reset also clears every achievement to unobtained.
        /// </summary>
        private void MidnightReset(int uid)
        {
            ResetDailyData();
            InitAchievementListData(null);
        }

        /// <summary>
        /// attackCountIncToday is not reset here. The per-second tick recomputes it from the clock.
        /// </summary>
        private void ResetDailyData()
        {
            BoughtBattleCount = 0;
            UsedBattleCount = 0;
            PeakScoreToday = 0;
            if (UpdateMyLeftBattleCount != null)
            {
                UpdateMyLeftBattleCount();
            }
        }

        /// <summary>
        /// Also called when faction membership is gained, so a new member gets the war state
        /// without logging in again.
        /// </summary>
        public void CommitLoginDataGet()
        {
            NetCommitTaskTools.CommitTask(new TaskFactionBattleLoginDataGet(), RecvLoginDataGet);
        }

        public void CommitWarReports()
        {
            // Sends the current viewed flags to the server with the request.
            // CommitWarCrossServerContentants does the same.
            NetCommitTaskTools.CommitTask(new TaskFactionWarReports(ReportViewed), RecvWarReports);
        }

        public void CommitWarCrossServerContentants()
        {
            NetCommitTaskTools.CommitTask(new TaskFactionWarGetCrossServerList(CrossServerViewed), RecvWarCrossServerContentants);
        }

        public void CommitEnroll()
        {
            NetCommitTaskTools.CommitTask(new TaskFactionBattleApply(), RecvEnrollWindowData);
        }

        public void CommitMainPanelData()
        {
            NetCommitTaskTools.CommitTask(new TaskFactionBattleGetMainPanelData(), RecvMainWindowData);
        }

        public void CommitAreaPanelData(FactionWarAreaType areaType)
        {
            NetCommitTaskTools.CommitTask(new TaskFactionBattleGetRegionPanelData((byte)areaType), RecvAreaWindowData);
        }

        /// <summary>
        /// CurMapIndex is updated before the reply arrives, so it shows the requested map even if
        /// the request fails.
        /// </summary>
        public void CommitMapPanelData(FactionWarAreaType areaType, int mapIndex)
        {
            CurMapIndex = mapIndex;
            NetCommitTaskTools.CommitTask(new TaskFactionBattleGetMapPanelData((byte)areaType, mapIndex), RecvMapWindowData);
        }

        public void CommitResrcPtDetailPanelData(FactionWarAreaType areaType, int mapIndex, int resrcIndex)
        {
            NetCommitTaskTools.CommitTask(new TaskFactionBattleGetFortPanelData((byte)areaType, mapIndex, (byte)resrcIndex), RecvResrcPtDetailWindowData);
        }

        public void CommitResrcPtPersonalRecords()
        {
            NetCommitTaskTools.CommitTask(new TaskFactionBattleGetPersonRecord(), RecvPersonalRecords);
        }

        /// <summary>
        /// Records the target as AttackingResrcPtPosition and narrows the area and point indices to
        /// byte for the request. The reply is ignored.
        /// </summary>
        public void CommitOccupyEmptyResrcPt(FactionWarAreaType areaType, int mapIndex, int resrcIndex)
        {
            AttackingResrcPtPosition = new DataFactionWarResrcPtPosition((int)areaType, mapIndex, resrcIndex);
            NetCommitTaskTools.CommitTask(new TaskFactionWarOccupyEmptyResrcPt((byte)areaType, mapIndex, (byte)resrcIndex), RecvDummyTaskResult);
        }

        public void CommitDropResrcPt(FactionWarAreaType areaType, int mapIndex, int resrcIndex)
        {
            NetCommitTaskTools.CommitTask(new TaskFactionWarDropResrcPt((byte)areaType, mapIndex, (byte)resrcIndex), RecvDummyTaskResult);
        }

        /// <summary>
        /// The reply is ignored. The request only tells the server the panel was left.
        /// </summary>
        public void CommitQuitPanel()
        {
            NetCommitTaskTools.CommitTask(new TaskFactionBattleQuitPanel(), (NetworkTask task) => {});
        }

        #region
        /// <summary>
        /// Copies the login state when the reply parses. HasNewBattleRecord goes through its
        /// property to refresh the hint, while the slot flag is written to the field directly.
        /// RoleId and FactionId are set even when the result is null.
        /// </summary>
        public void RecvLoginDataGet(NetworkTask t)
        {
            TaskFactionBattleLoginDataGet.Result result = NetCommitTaskTools.Recv<TaskFactionBattleLoginDataGet, TaskFactionBattleLoginDataGet.Result>(t);
            if (result != null)
            {
                CanAttendCrossServer = result.CrossServerQualified;
                CrossServerViewed = result.CrossServerViewed;
                ReportViewed = result.ReportViewed;
                UsedBattleCount = result.UsedBattleCount;
                BoughtBattleCount = result.BoughtBattleCount;
                HasNewBattleRecord = result.HasNewBattleRecord;
                resrcPtSlotAvailable = result.ResourcePointSlotAvailable;
                PeakScoreToday = result.PeakScoreToday;

                InitAchievementListData(result.AchievementObtained);
            }
            RoleId = new PlayerId(Bean<RoleMan>.Instance.RoleId);
            FactionId = new EnhancedFactionId(Bean<LocalUserFactionMan>.Instance.FactionId);
        }

        private void RecvWarCrossServerContentants(NetworkTask t)
        {
            TaskFactionWarGetCrossServerList.Result result = NetCommitTaskTools.Recv<TaskFactionWarGetCrossServerList, TaskFactionWarGetCrossServerList.Result>(t);
            if (result != null)
            {
                if(OnGetCrossServerContentants != null)
                {
                    OnGetCrossServerContentants.Invoke(result.serverList);
                }
            }
        }

        /// <summary>
        /// Converts each group's rows with NetDataUtil.ToDataRank and keeps the server's group
        /// order before raising OnGetReports.
        /// </summary>
        private void RecvWarReports(NetworkTask t)
        {
            TaskFactionWarReports.Result result = NetCommitTaskTools.Recv<TaskFactionWarReports, TaskFactionWarReports.Result>(t);
            if (result != null)
            {
                List<WarGroupReportsInfo> warReport = new List<WarGroupReportsInfo>();
                for (int i = 0; i < result.groups.Count; ++i)
                {
                    List<DataRank> oneGroup = new List<DataRank>();
                    for(int j = 0; j < result.groups[i].datas.Count; ++j)
                    {
                        oneGroup.Add(NetDataUtil.ToDataRank(result.groups[i].datas[j]));
                    }
                    warReport.Add(new WarGroupReportsInfo((FactionWarGroupType)result.groups[i].section, oneGroup));
                }
                if (OnGetReports != null)
                {
                    OnGetReports(warReport);
                }
            }
        }

        private void RecvEnrollWindowData(NetworkTask t)
        {
            TaskFactionBattleApply.Result result = NetCommitTaskTools.Recv<TaskFactionBattleApply, TaskFactionBattleApply.Result>(t);
            if (result != null)
            {
                // The success toast is shown and the season mark is applied on every successful
                // enrollment.
                Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L(applySuccessStr));
                // Storing this key makes AppliedCurSeason true, so CanApplyFactionWar returns
                // false until the season key changes.
                Bean<LocalUserFactionMan>.Instance.AppliedWarSeasonRound = CurFactionWarSeasonRound;
            }
        }

        private void RecvMainWindowData(NetworkTask t)
        {
            TaskFactionBattleGetMainPanelData.Result result = NetCommitTaskTools.Recv<TaskFactionBattleGetMainPanelData, TaskFactionBattleGetMainPanelData.Result>(t);
            // Nothing is raised when the reply did not parse or no panel is listening.
            if (OnUpdateMainPanel != null && result != null)
            {
                OnUpdateMainPanel(this, new FactionWarMainPanelEventArgs
                {
                    selfInfo = result.selfInfo,
                    rankingList = result.rankList
                });
            }
        }

        private void RecvAreaWindowData(NetworkTask t)
        {
            TaskFactionBattleGetRegionPanelData.Result result = NetCommitTaskTools.Recv<TaskFactionBattleGetRegionPanelData, TaskFactionBattleGetRegionPanelData.Result>(t);
            if (OnUpdateAreaPanel != null && result != null)
            {
                OnUpdateAreaPanel(this, new FactionWarAreaPanelEventArgs
                {
                    selfInfo = result.selfInfo,
                    rankingList = result.rankingList,
                    areaBrief = result.areaBrief,
                    log = result.log
                });
            }
        }

        private void RecvMapWindowData(NetworkTask t)
        {
            TaskFactionBattleGetMapPanelData.Result result = NetCommitTaskTools.Recv<TaskFactionBattleGetMapPanelData, TaskFactionBattleGetMapPanelData.Result>(t);
            if (OnUpdateMapPanel != null && result != null)
            {
                OnUpdateMapPanel(this, new FactionWarMapPanelEventArgs
                {
                    rankingList = result.rankingList,
                    selfInfo = result.selfInfo,
                    map = result.map,
                    log = result.log
                });
            }
        }

        private void RecvResrcPtDetailWindowData(NetworkTask t)
        {
            TaskFactionBattleGetFortPanelData.Result result = NetCommitTaskTools.Recv<TaskFactionBattleGetFortPanelData, TaskFactionBattleGetFortPanelData.Result>(t);
            if (OnUpdateResrcDetailPanel != null && result != null)
            {
                OnUpdateResrcDetailPanel(this, new FactionResrcDetailPanelEventArgs
                {
                    resrcPtDetail = result.resrcPtDetail,
                    rankingList = result.rankingList
                });
            }
        }

        private void RecvPersonalRecords(NetworkTask t)
        {
            TaskFactionBattleGetPersonRecord.Result result = NetCommitTaskTools.Recv<TaskFactionBattleGetPersonRecord, TaskFactionBattleGetPersonRecord.Result>(t);
            if (OnUpdatePersonalRecords != null && result != null)
            {
                OnUpdatePersonalRecords(this, new FactionWarPersonalEventArgs
                {
                    personalRecords = result.personalRecords
                });
            }
        }

        private void RecvDummyTaskResult(NetworkTask t)
        {

        }

        #endregion

        #region
        /// <summary>
        /// A finished war clears ReportViewed, so CanShowReportInMainTown returns true again.
        /// </summary>
        private void OnFactionWarEnd()
        {
            ReportViewed = false;
        }

        /// <summary>
        /// One pushed change is passed to the area, main and map panels in that order. The map
        /// panel receives no log.
        /// </summary>
        private void OnPanelDataChanged(object sender, FactionWarPanelDataChangedEventArgs e)
        {
            if (OnUpdateAreaPanel != null)
            {
                OnUpdateAreaPanel(this, new FactionWarAreaPanelEventArgs
                {
                    selfInfo = e.selfInfo,
                    rankingList = e.rankingList,
                    areaBrief = e.areaBrief,
                    log = e.log
                });
            }
            if (OnUpdateMainPanel != null)
            {
                OnUpdateMainPanel(this, new FactionWarMainPanelEventArgs
                {
                    selfInfo = e.selfInfo,
                    rankingList = e.rankingList
                });
            }
            if (OnUpdateMapPanel != null)
            {
                OnUpdateMapPanel(this, new FactionWarMapPanelEventArgs
                {
                    selfInfo = e.selfInfo,
                    rankingList = e.rankingList,
                    map = e.mapInfo
                });
            }
        }

        /// <summary>
        /// count is added to the total, so a purchase of 2 on top of 1 gives 3, and the left-count
        /// listeners are raised.
        /// </summary>
        public void OnMyBuyBattleCountChanged(int count)
        {
            BoughtBattleCount += count;
            if (UpdateMyLeftBattleCount != null)
            {
                UpdateMyLeftBattleCount();
            }
        }

        private void OnFactionWarHintChanged(object sender, bool resrcPtSlotAvailable, bool hasNewRecords)
        {
            HasNewBattleRecord = hasNewRecords;
            // The parameter has the same name as the field, so this. is needed to write the field.
            // The setter is bypassed, so no event is raised for the slot flag.
            this.resrcPtSlotAvailable = resrcPtSlotAvailable;
        }

        private void OnFactionWarPeakScoreChanged(object sender, int peakScore)
        {
            PeakScoreToday = peakScore;
            if(OnUpdateIntelligenceHint != null)
            {
                OnUpdateIntelligenceHint();
            }
        }

        /// <summary>
        /// The qualified notice only turns eligibility on. LocalMidnightReset turns it off again.
        /// </summary>
        private void OnCanAttendCrossServer()
        {
            CanAttendCrossServer = true;
            if (OnCanOpenCrossServer != null)
            {
                OnCanOpenCrossServer();
            }
        }

        #endregion
    }
}
