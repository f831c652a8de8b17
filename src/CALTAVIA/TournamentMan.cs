/*
 * Keeps the host's tournament state in the shared DataRun.tournament object and answers the
 * screens' questions about it: unlocking, season and challenge windows, dan order, award and
 * mission statuses, and battle records. TryCommitSync replaces that state from the server in one
 * pass, while claims, fights and message fetches go through network tasks whose callbacks patch
 * single parts of it. OnInit must run before anything else, since every other member reads data.
 * Listeners learn of changes through the FFAction fields, which are only invoked when non-null.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 王者之战: season, dan, missions, awards and battle records of the host (DataRun.tournament),
    /// synced from the server by TaskTournament*.
    /// </summary>
    public class TournamentMan : Bean<TournamentMan>
    {
        // Records kept after CompressBattleRecords; the newest stay.
        private const int MaxBattleRecords = 50;

        /// <summary>
        /// Raised after a whole sync, after UpdateData and after ChallengeCountChanged; UpdateStats
        /// and award claims do not raise it.
        /// </summary>
        public FFAction OnStatusUpdate;
        public FFAction OnAddRecord;
        public FFAction OnMissionStatusChanged;
        /// <summary>
        /// Given whether the fight may be skipped and the opponent; these are false and null when
        /// the search reply is missing.
        /// </summary>
        public FFAction<bool, FightRoleInfo> OnOpponentFind;
        public FFAction<List<ConfBonus>> OnCleanoutFinished;

        /// <summary>
        /// Set in OnInit; every other member reads it, so none may run before OnInit.
        /// </summary>
        private DataTournamentRun data;
        /// <summary>
        /// gettingMessages says whether replies should still be used; messagePending keeps at most
        /// one message request in flight.
        /// </summary>
        private bool gettingMessages;
        private bool messagePending;
        /// <summary>
        /// Start of the day the screen was last opened; -1 means never, so ShowHint can nudge on
        /// the very first day.
        /// </summary>
        private long enteredUIDay = -1;
        /// <summary>
        /// Name of the last opponent found, kept so CreateRecord can label the fight; empty when
        /// the search gave none.
        /// </summary>
        private string opponentName = string.Empty;

        /// <summary>
        /// Becomes true on the first successful sync and is never set back to false.
        /// </summary>
        public bool Synced { get; private set; }

        /// <summary>
        /// Time of day (seconds) from which the town's appeal calls the player to fight (begin_fight_notice_time).
        /// </summary>
        public long FightEndTimeSpan
        {
            get { return Config.tournamentconst.begin_fight_notice_time.Seconds; }
        }

        public override void OnInit()
        {
            base.OnInit();
            data = Singleton<DataRun>.Instance.tournament;
        }

        #region unlock
        public bool IsSystemUnlocked()
        {
            return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_TOURNAMENT);
        }

        public bool IsUnlocked()
        {
            // Both the module unlock and the server's age count: with open_server_day 7, a server
            // open 6 whole days stays locked.
            return IsSystemUnlocked() && GetOpenAreaDay() >= Config.tournamentconst.open_server_day;
        }

        public long GetTourmmentUnlockDate()
        {
            // Start of the opening day plus open_server_day whole days, so the hour the server
            // opened does not shift the unlock time.
            return Bean<TimeMan>.Instance.BeginningOfDay(Bean<RoleMan>.Instance.GetOpenServerTime()) + Config.tournamentconst.open_server_day * TimeUtil.TotalSecondsPreDay;
        }

        public string GetTournamentLockDesc()
        {
            // The module lock is reported first; otherwise only the server-age rule can be holding
            // the mode back.
            if (!IsSystemUnlocked())
                return Bean<ModuleMan>.Instance.FormatModuleUnlockPrompt(ModuleName.MODULE_TOURNAMENT);
            return Locale.L("ui.tournament.match.season.notopen");
        }

        /// <summary>
        /// A reward is waiting, or today's fights can still be fought and the screen was not opened today.
        /// </summary>
        public bool ShowHint()
        {
            if (!IsUnlocked())
                return false;
            // Waiting rewards always light the hint, even after the screen was opened today.
            if (HasRankAward() || HasMissionAward())
                return true;
            long today = Bean<TimeMan>.Instance.BeginningOfDay(Bean<TimeMan>.Instance.Now);
            // Fights alone light it only once per day: EnterTournamentUI stores today and silences
            // this part until the next day begins.
            return enteredUIDay != today && CanFight() && GetChallengeCount() > 0;
        }

        public void EnterTournamentUI()
        {
            enteredUIDay = Bean<TimeMan>.Instance.BeginningOfDay(Bean<TimeMan>.Instance.Now);
        }
        #endregion

        #region season
        /// <summary>
        /// Whole days since the server opened.
        /// </summary>
        public int GetOpenAreaDay()
        {
            return TimeUtil.DaysInTimeSpan(Bean<TimeMan>.Instance.Now - Bean<RoleMan>.Instance.GetOpenServerTime());
        }

        public int OpenAreaDayWhenSeasonEnd()
        {
            // With no current season, the server's age today stands in for its age at season end.
            ConfTournamentSeason season = GetCurrentSeason();
            if (season == null)
                return GetOpenAreaDay();
            return TimeUtil.DaysInTimeSpan(Bean<TimeMan>.Instance.ServerUtcTime(season.end_date) - Bean<RoleMan>.Instance.GetOpenServerTime());
        }

        /// <summary>
        /// Id of the area award row that holds for this open day: the one with the greatest
        /// open_area_day not past it, or 0.
        /// </summary>
        public int GetSeasonIdByOpenAreaDay(int openAreaDay)
        {
            ConfTournamentAreaRankingAward best = null;
            // Picks the newest row already reached: rows at 0, 30 and 90 with openAreaDay 45 give
            // 30; an openAreaDay below every row gives 0.
            foreach (ConfTournamentAreaRankingAward area in GetConfRankingRewards())
            {
                if (area.open_area_day <= openAreaDay && (best == null || area.open_area_day > best.open_area_day))
                    best = area;
            }
            // Returns the row's open_area_day value, which GetRankingAwardByArea then uses as the
            // key to read the row back.
            return best == null ? 0 : best.open_area_day;
        }

        public bool HasOpenAreaStandardTime()
        {
            // standardTime stays 0 until OnRecvStandardTime stores the server's value.
            return data.standardTime > 0;
        }

        public string GetDailyOpenTime()
        {
            var times = new List<string>();
            foreach (TimeRange range in Config.tournamentconst.challenge_times)
                times.Add(range.ToString());
            // One string per configured window, joined by commas in config order.
            return string.Join(",", times.ToArray());
        }

        public ConfTournamentSeason GetCurrentSeason()
        {
            return data.currentSeason;
        }

        public int GetCurrentSeasonId()
        {
            return data.currentSeason == null ? 0 : data.currentSeason.id;
        }

        public SeasonType GetCurrenSeasonType()
        {
            return data.seasonType;
        }

        public ConfTournamentSeason GetNextSeason()
        {
            // Null when there is no current season; otherwise the season named by next_season,
            // read with the same lookup flag as the other config reads here.
            return data.currentSeason == null ? null : Config.Get<ConfTournamentSeason>(data.currentSeason.next_season, false);
        }

        public bool CurrentSeasonIsOpen()
        {
            ConfTournamentSeason season = data.currentSeason;
            if (season == null)
                return false;
            long now = Bean<TimeMan>.Instance.Now;
            // Begin is inclusive and end exclusive, both converted through ServerUtcTime before
            // comparing with now.
            return now >= Bean<TimeMan>.Instance.ServerUtcTime(season.begin_date) && now < Bean<TimeMan>.Instance.ServerUtcTime(season.end_date);
        }

        public bool CanFight()
        {
            long nextTime;
            return CanFight(out nextTime);
        }

        /// <summary>
        /// True inside one of today's challenge windows of an open season; nextTime is then the
        /// window's end (time of day).
        /// </summary>
        public bool CanFight(out long nextTime)
        {
            // nextTime stays 0 when no window holds the current time of day.
            nextTime = 0;
            long now = Bean<TimeMan>.Instance.TimeOfDay();
            foreach (TimeRange range in Config.tournamentconst.challenge_times)
            {
                // The first window containing now decides: inside a window of a closed season this
                // returns false but still sets nextTime.
                if (range.IsInclude(now))
                {
                    nextTime = (long)range.end_time.ToTimeSpan().TotalSeconds;
                    return CurrentSeasonIsOpen();
                }
            }
            return false;
        }

        /// <summary>
        /// False while a challenge window is still to come today; nextTime is then its start.
        /// </summary>
        public bool IsTodayFinished(out long nextTime)
        {
            nextTime = 0;
            long now = Bean<TimeMan>.Instance.TimeOfDay();
            bool finished = true;
            foreach (TimeRange range in Config.tournamentconst.challenge_times)
            {
                long begin = (long)range.begin_time.ToTimeSpan().TotalSeconds;
                // Keeps the earliest start among windows still to come: windows at 12:00 and 20:00
                // checked at 10:00 give 12:00; the finished flag lets the first match set nextTime
                // before any comparison.
                if (range.IsLaterThan(now) && (finished || begin < nextTime))
                {
                    nextTime = begin;
                    finished = false;
                }
            }
            return finished;
        }

        public float GetWaitTime()
        {
            // A random wait between the configured minimum and maximum, drawn from
            // UnityEngine.Random.
            return UnityEngine.Random.Range(Config.tournamentconst.matching_min_time, Config.tournamentconst.matching_max_time);
        }

        public void TournamentTest()
        {
            TryCommitSync();
        }
        #endregion

        #region rank
        public ConfTournamentRank GetConfTournamentRank(int dan)
        {
            // NORMAL and BO3 read separate rank tables keyed by dan; any other season type yields
            // null, as does a dan missing from its table.
            switch (GetCurrenSeasonType())
            {
                case SeasonType.NORMAL:
                    return Config.Get<ConfNormalTournamentRank>(dan, false);
                case SeasonType.BO3:
                    return Config.Get<ConfPeakTournamentRank>(dan, false);
                default:
                    return null;
            }
        }

        public List<ConfTournamentRank> GetRankList()
        {
            // Built on first use when empty; each sync rebuilds it as well.
            if (data.rankList.Count == 0)
                data.BuildRankList();
            return data.rankList;
        }

        public ConfTournamentRank GetCurrentRank()
        {
            return GetConfTournamentRank(data.dan);
        }

        public ConfTournamentRank GetLastSeasonRank()
        {
            return GetConfTournamentRank(data.lastSeasonDan);
        }

        /// <summary>
        /// Order of two dans along the rank chain: above 0 when dan1 is the higher.
        /// </summary>
        public int CompareRank(int dan1, int dan2)
        {
            List<ConfTournamentRank> ranks = GetRankList();
            // Compares positions in the rank list, not dan ids, so the order follows the list; a
            // dan not in the list gets -1 and ranks below every listed dan.
            return RankIndex(ranks, dan1).CompareTo(RankIndex(ranks, dan2));
        }

        private static int RankIndex(List<ConfTournamentRank> ranks, int dan)
        {
            for (int i = 0; i < ranks.Count; ++i)
            {
                if (ranks[i].id == dan)
                    return i;
            }
            return -1;
        }

        public int GetRanking()
        {
            return data.ranking;
        }

        public void SetRanking(int ranking)
        {
            data.ranking = ranking;
        }

        public ConfTournamentAreaRankingAward[] GetConfRankingRewards()
        {
            // Copies every row into an array; a missing table gives an empty array rather than
            // null.
            var all = Config.ReadFullDict<ConfTournamentAreaRankingAward>();
            var result = new List<ConfTournamentAreaRankingAward>();
            if (all != null)
                result.AddRange(all.Values);
            return result.ToArray();
        }

        /// <summary>
        /// The ranking award tiers of the area row that holds when the season ends.
        /// </summary>
        public ConfTournamentRankingAward[] GetRankingAwardByArea()
        {
            // Uses the server's age on the season's last day, so the tiers chosen are those for
            // the close of the season rather than today.
            ConfTournamentAreaRankingAward area = Config.Get<ConfTournamentAreaRankingAward>(GetSeasonIdByOpenAreaDay(OpenAreaDayWhenSeasonEnd()), false);
            return area == null ? null : area.rankingrewards;
        }

        /// <summary>
        /// Rewards of the first tier whose min_rank the ranking reaches, or null.
        /// </summary>
        public ConfBonus[] GetTopRankingAward(int ranking)
        {
            ConfTournamentRankingAward[] tiers = GetRankingAwardByArea();
            // Tiers are scanned in array order and the first whose min_rank is at least the
            // ranking wins, so tiers must run from the best ranks down: ranking 7 against min_rank
            // 1, 10, 50 gives the second tier. A ranking of 0 or less never matches.
            for (int i = 0; ranking > 0 && tiers != null && i < tiers.Length; ++i)
            {
                if (ranking <= tiers[i].min_rank)
                    return tiers[i].rewards;
            }
            return null;
        }

        public ConfBonus[] GetRankingRewards()
        {
            return GetTopRankingAward(GetRanking());
        }

        public int GetCurrentStar()
        {
            return data.star;
        }

        public int GetCurrentCredit()
        {
            return data.credit;
        }

        public bool IsWinStreak()
        {
            return data.winStreak > 0;
        }

        public int GetChallengeCount()
        {
            return data.challengeCount;
        }

        public void ChallengeCountChanged(int count)
        {
            data.challengeCount = count;
            if (OnStatusUpdate != null)
                OnStatusUpdate();
        }

        public void UpdateData(int dan, int star, int credit)
        {
            // Keeps bestDan as it is; only a sync brings in a new highest dan.
            data.SetStatus(dan, star, credit, data.bestDan);
            if (OnStatusUpdate != null)
                OnStatusUpdate();
        }

        public void UpdateStats(bool win)
        {
            // Counts are kept locally between syncs: a win adds one to both battle and win counts
            // and extends the streak, a loss resets the streak to 0.
            data.todayBattleTimes++;
            data.seasonBattleTimes++;
            if (win)
            {
                data.todayWinTimes++;
                data.seasonWinTimes++;
            }
            data.winStreak = win ? data.winStreak + 1 : 0;
            // Mission progress reads these counts, so the list is refreshed after they change.
            data.RefreshMissionList();
        }
        #endregion

        #region rank award
        /// <summary>
        /// Empty once taken (rankAwardList), Open when the best dan reached it, else Close.
        /// </summary>
        public AwardStatus GetRankAwardStatus(int rankId)
        {
            // A claimed award stays Empty whatever the dans are.
            if (data.rankAwardList != null && data.rankAwardList.Contains(rankId))
                return AwardStatus.Empty;
            // Open when the best dan sits at or above rankId in list order; rankId equal to
            // bestDan counts as reached.
            return CompareRank(data.bestDan, rankId) >= 0 ? AwardStatus.Open : AwardStatus.Close;
        }

        public bool HasRankAward()
        {
            return GetOpenRankAwardIndex() >= 0;
        }

        /// <summary>
        /// Index in the rank list of the first rank whose award is reached but unclaimed, or -1
        /// when none; HasRankAward relies on the -1.
        /// </summary>
        public int GetOpenRankAwardIndex()
        {
            List<ConfTournamentRank> ranks = GetRankList();
            for (int i = 0; i < ranks.Count; ++i)
            {
                if (GetRankAwardStatus(ranks[i].id) == AwardStatus.Open)
                    return i;
            }
            return -1;
        }

        public void CommitRankAward(int rankId, Action<int> callback)
        {
            NetCommitTaskTools.CommitTask<TaskTournamentGetDanAward>(new TaskTournamentGetDanAward(rankId), t =>
            {
                var result = NetCommitTaskTools.Recv<TaskTournamentGetDanAward, TaskTournamentGetDanAward.Result>(t);
                // A failed or empty reply changes nothing and does not call back.
                if (result == null)
                    return;
                if (data.rankAwardList == null)
                    data.rankAwardList = new List<int>();
                // The id recorded is the one the server returned, not rankId, and the award is
                // synced into items before the callback runs.
                data.rankAwardList.Add(result.danId);
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.award);
                if (callback != null)
                    callback(result.danId);
            });
        }
        #endregion

        #region mission
        public ConfTournamentMission GetConfTournamentMission(int id)
        {
            switch (GetCurrenSeasonType())
            {
                case SeasonType.NORMAL:
                    return Config.Get<ConfNormalTournamentMission>(id, false);
                case SeasonType.BO3:
                    return Config.Get<ConfPeakTournamentMission>(id, false);
                default:
                    return null;
            }
        }

        public List<ConfTournamentMission> GetMissionList()
        {
            return data.missionList;
        }

        public int GetMissionProgress(ConfTournamentMission mission)
        {
            // Daily missions read today's counts, others the season's; WIN missions count wins,
            // every other type counts battles.
            bool daily = mission.frequency == ETounrnamentMissionFrequency.DAILY;
            if (mission.type == ETounrnamentMissionType.WIN)
                return daily ? data.todayWinTimes : data.seasonWinTimes;
            return daily ? data.todayBattleTimes : data.seasonBattleTimes;
        }

        /// <summary>
        /// Empty once its award is taken (finishedMissions), Open when the count is reached, else Close.
        /// </summary>
        public AwardStatus GetMissionStatus(ConfTournamentMission mission)
        {
            if (data.finishedMissions != null && data.finishedMissions.Contains(mission.id))
                return AwardStatus.Empty;
            // A mission with count 0 is Open at once until claimed.
            return GetMissionProgress(mission) >= mission.count ? AwardStatus.Open : AwardStatus.Close;
        }

        public bool HasMissionAward()
        {
            foreach (ConfTournamentMission mission in data.missionList)
            {
                if (GetMissionStatus(mission) == AwardStatus.Open)
                    return true;
            }
            return false;
        }

        public void CommitMissionAward(int missionId)
        {
            NetCommitTaskTools.CommitTask<TaskTournamentGetMissionAward>(new TaskTournamentGetMissionAward(missionId), t =>
            {
                var result = NetCommitTaskTools.Recv<TaskTournamentGetMissionAward, TaskTournamentGetMissionAward.Result>(t);
                if (result == null)
                    return;
                if (data.finishedMissions == null)
                    data.finishedMissions = new List<int>();
                // Records the server's mission id as claimed and syncs the award before the
                // mission list is refreshed.
                data.finishedMissions.Add(result.missionId);
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.award);
                data.RefreshMissionList();
            });
        }
        #endregion

        #region fight
        public void CommitOpponentFind()
        {
            NetCommitTaskTools.CommitTask<TaskTournamentOpponentFind>(new TaskTournamentOpponentFind(), t =>
            {
                var result = NetCommitTaskTools.Recv<TaskTournamentOpponentFind, TaskTournamentOpponentFind.Result>(t);
                // A missing reply is reported as not skippable with a null opponent, and clears
                // opponentName so the next record carries no name.
                bool skipable = result != null && result.skipable;
                FightRoleInfo opponent = result == null ? null : result.opponent;
                opponentName = opponent == null ? string.Empty : opponent.name;
                if (OnOpponentFind != null)
                    OnOpponentFind(skipable, opponent);
            });
        }

        /// <summary>
        /// The tournament proxy reads param[0] as its optional failure callback: none is given.
        /// </summary>
        public void CommitEnterFight()
        {
            // BO3 seasons enter the peak dungeon; every other season type enters the normal
            // tournament dungeon.
            if (GetCurrenSeasonType() == SeasonType.BO3)
                Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.PeakTournament, Config.tournamentconst.bo3_dungeon_id, 0, 0, (System.Action)null);
            else
                Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.Tournament, Config.tournamentconst.dungeon_id, 0, 0, (System.Action)null);
        }

        public void CommitWipe()
        {
            new TournamentCleanoutController().FetchData(1, null);
        }
        #endregion

        #region sync
        /// <summary>
        /// Asks the server for the whole tournament state; null while locked.
        /// </summary>
        public NetworkTask TryCommitSync()
        {
            // Callers must treat null as no request made.
            if (!IsUnlocked())
                return null;
            return NetCommitTaskTools.CommitTask<TaskTournamentSync>(new TaskTournamentSync(), OnRecvSync);
        }

        private void OnRecvSync(NetworkTask t)
        {
            var r = NetCommitTaskTools.Recv<TaskTournamentSync, TaskTournamentSync.Result>(t);
            if (r == null)
                return;
            // Every synced field is overwritten from the reply; standardTime and ranking are left
            // as they were.
            Synced = true;
            data.seasonType = r.seasonType;
            // An unknown season id gives a null current season, which makes CurrentSeasonIsOpen
            // and CanFight false.
            data.currentSeason = Config.Get<ConfTournamentSeason>(r.seasonId, false);
            // Rebuilt right after the season fields are stored, before status and award checks
            // read the list.
            data.BuildRankList();
            data.challengeCount = r.battleChance;
            data.lastSeasonDan = r.lastSeasonDan;
            // Only whether a streak runs is known, so any streak is stored as 1 and UpdateStats
            // counts on from there.
            data.winStreak = r.isStreak ? 1 : 0;
            data.todayBattleTimes = r.todayBattleCount;
            data.todayWinTimes = r.todayWinCount;
            data.seasonBattleTimes = r.seasonBattleCount;
            data.seasonWinTimes = r.seasonWinCount;
            // Null id lists become empty lists, so later Contains and Add calls always find a
            // list.
            data.rankAwardList = r.danAwardIds ?? new List<int>();
            data.finishedMissions = r.finishTaskAwardIds ?? new List<int>();
            // The only call in this class that passes a new highest dan; UpdateData passes bestDan
            // unchanged.
            data.SetStatus(r.dan, r.star, r.credit, r.highestDan);
            data.CreateBattleRecords(r.histories);
            data.RefreshMissionList();
            // The standard time is asked for only while unknown; once it arrives, later syncs skip
            // the request.
            if (!HasOpenAreaStandardTime())
                NetCommitTaskTools.CommitTask<TaskTournamentGetStandardTime>(new TaskTournamentGetStandardTime(), OnRecvStandardTime);
            // Raised without waiting for the standard time reply.
            if (OnStatusUpdate != null)
                OnStatusUpdate();
        }

        private void OnRecvStandardTime(NetworkTask t)
        {
            var r = NetCommitTaskTools.Recv<TaskTournamentGetStandardTime, TaskTournamentGetStandardTime.Result>(t);
            if (r != null)
                data.standardTime = r.standardTime;
        }
        #endregion

        #region records
        public string GetPlayerFullName(string name, int serverId)
        {
            string serverName = Bean<EnterMan>.Instance.GetSimpleCrossServerName(serverId);
            // Falls back to the bare name when the server has no short cross-server name.
            return string.IsNullOrEmpty(serverName) ? name : Locale.L("ui.tournament.leaderboard.fullname", name, serverName);
        }

        /// <summary>
        /// Adds the record of the fight just fought against the last opponent found.
        /// </summary>
        public void CreateRecord(int dan, int star, int credit, bool win)
        {
            // The current credit, dan and star are passed as the before values, so this must run
            // before UpdateData replaces them.
            data.CreateBattleRecord(data.credit, credit, data.dan, dan, data.star, star, win, Bean<TimeMan>.Instance.Now, opponentName);
        }

        public List<string> GetBattleRecords()
        {
            return data.recordsList;
        }

        public void CompressBattleRecords()
        {
            // Drops the oldest entries from the front: 53 records leave the last 50.
            int extra = data.recordsList.Count - MaxBattleRecords;
            if (extra > 0)
                data.recordsList.RemoveRange(0, extra);
        }

        /// <summary>
        /// Fetches the server's fight messages into the records while the screen shows an open window.
        /// </summary>
        public void StartGetMessages()
        {
            // Set even when a request is already in flight, so a Stop then Start before the reply
            // still keeps its messages.
            gettingMessages = true;
            if (messagePending)
                return;
            messagePending = true;
            NetCommitTaskTools.CommitTask<TaskTournamentGetMessage>(new TaskTournamentGetMessage(), OnRecvMessages);
        }

        public void StopGetMessages()
        {
            gettingMessages = false;
        }

        private void OnRecvMessages(NetworkTask t)
        {
            // Cleared first so a new request may be sent even when this reply is dropped.
            messagePending = false;
            var r = NetCommitTaskTools.Recv<TaskTournamentGetMessage, TaskTournamentGetMessage.Result>(t);
            // Replies arriving after StopGetMessages are discarded; no follow-up request is sent
            // here, so each fetch needs its own StartGetMessages call.
            if (!gettingMessages || r == null || r.messages == null)
                return;
            foreach (GTournamentMessage message in r.messages)
                data.CreateBattleMessage(message);
        }
        #endregion
    }
}
