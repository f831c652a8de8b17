/*
 * Holds the player's tournament state for the current season. This covers dan, star and credit,
 * the ordered chain of rank configs, a mission list sorted by award status, and a log of localized
 * battle record strings. Assigning a different or null season resets the per-season counters and
 * rebuilds the mission list. BuildRankList and RefreshMissionList choose normal or BO3 configs
 * from the tournament manager's current season type. A battle record is normally kept only when it
 * is newer than the latest one kept, and manager callbacks fire after each added record and each
 * mission rebuild.
 */
using System.Collections.Generic;
using System.Text;
using LANRAREL.Realm;
using Unique;

namespace CALTAVIA
{
    // 王者之战个人消息

    public class DataTournamentRun
    {
        private ConfTournamentSeason _currentSeason;
        public ConfTournamentSeason currentSeason
        {
            get { return _currentSeason; }
            set
            {
                // Assigning the same non-null season does nothing. Assigning null resets
                // everything each time, even when the season is already null.
                if (_currentSeason != value || value == null)
                {
                    _currentSeason = value;
                    // The lists are emptied in place, so anyone else holding these references sees
                    // them empty too.
                    if (null != rankAwardList)
                        rankAwardList.Clear();
                    if (null != finishedMissions)
                        finishedMissions.Clear();
                    // challengeCount, seasonType, recordsList, rankList, dan, star, credit and
                    // bestDan are not reset here.
                    todayBattleTimes = 0;
                    todayWinTimes = 0;
                    seasonBattleTimes = 0;
                    seasonWinTimes = 0;
                    winStreak = 0;
                    lastSeasonDan = 0;
                    newestRecordTime = 0;
                    ranking = 0;
                    standardTime = 0;
                    // 刷新签到列表
                    RefreshMissionList();
                }
            }
        }

        /// <summary>
        /// bestDan is raised only by SetStatus, when CompareRank of dan against it is positive.
        /// </summary>
        public int bestDan { get; private set; }

        public int dan { get; private set; }            // 段位
        public int star { get; private set; }           // 星级
        public int credit { get; private set; }         // 积分(最强段位积分)

        public List<ConfTournamentRank> rankList = new List<ConfTournamentRank>();
        public List<ConfTournamentMission> missionList = new List<ConfTournamentMission>();

        //赛季段位奖励信息（服务器基于connection连接请求直接返回，需要服务器生成并返回在消息通报中）
        public List<int> rankAwardList { get; set; }
        //已经完成的任务id列表
        public List<int> finishedMissions { get; set; }
        //每日冲段战绩列表
        public List<string> recordsList = new List<string>();

        public int todayBattleTimes { get; set; }       // 今日比赛次数
        public int todayWinTimes { get; set; }          // 今日胜利次数
        public int seasonBattleTimes { get; set; }      // 本赛季比赛次数
        public int seasonWinTimes { get; set; }         // 本赛季胜利次数
        public int challengeCount { get; set; }         // 王者之战剩余挑战次数 需要服务器每天24点更新或离线更新
        public int winStreak { get; set; }              // 连胜次数
        public int lastSeasonDan { get; set; }          // 上赛季段位
        public long newestRecordTime { get; private set; }   // 个人冲段战绩最新一条的时间，用于会话内后续新增的排序判断
        public int ranking { get; set; }                // 王者之战排名
        public SeasonType seasonType { get; set; }      //王者之战赛季类型
        public long standardTime { get; set; }          //基准时间，用于测试本地时钟与服务器时钟差距

        public void BuildRankList()
        {
            // Season types other than the two above leave rankList as it was, neither cleared nor
            // rebuilt.
            switch (Bean<TournamentMan>.Instance.GetCurrenSeasonType())
            {
                //普通赛
                case SeasonType.NORMAL:
                    {
                        BuildRankList<ConfNormalTournamentRank>();
                    }
                    break;
                //巅峰赛
                case SeasonType.BO3:
                    {
                        BuildRankList<ConfPeakTournamentRank>();
                    }
                    break;
                default:
                    {
                        
                    }
                    break;
            }
        }

        private void BuildRankList<T>() where T : ConfTournamentRank
        {
            // The list is cleared before the config check, so a missing table leaves it empty.
            rankList.Clear();
            var allRanks = Config.ReadFullDict<T>();
            if (null == allRanks)
                return;

            // Every key that some rank names as its next_rank is removed, which leaves the ranks
            // nothing points to. Exactly one must remain, and it becomes the first rank.
            var keyList = System.Linq.Enumerable.ToList(allRanks.Keys);
            using (var iter = allRanks.Values.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    var rank = iter.Current;
                    if (rank != null && keyList.Contains(rank.next_rank))
                        keyList.Remove(rank.next_rank);
                }
            }
            // Zero or several candidates log an error and leave rankList empty.
            if (1 != keyList.Count)
            {
                LogMan.Error("策划同学，王者之战段位配置有误，无法找到一个初始段位");
                return;
            }

            var beginRank = Config.Get<T>(keyList[0], true);
            // Example: keys 1, 2 and 3, where 1 leads to 2, 2 to 3 and 3 to a missing id, leave
            // only 1 as the start and give the chain 1, 2, 3. The walk ends when the lookup
            // returns null.
            while (beginRank != null)
            {
                rankList.Add(beginRank);
                beginRank = Config.Get<T>(beginRank.next_rank, false);
            }
        }

        // 设置段位 星级 积分
        public void SetStatus(int dan, int star, int credit, int bestDan)
        {
            ConfTournamentRank rankConf = Bean<TournamentMan>.Instance.GetConfTournamentRank(dan);
            // The check only logs; the values are stored regardless. A max_star of 0 skips the
            // star bound. With max_star 5, a star of 6 logs an error but is still kept.
            if (null == rankConf || (0 != rankConf.max_star && star > rankConf.max_star))//明确存在点击，默认不存在，而如果没有增加校验，又可能会线上出严重bug
            {
                LogMan.Error("王者之战个人信息有误");
            }
            this.dan = dan;
            this.star = star;
            this.credit = credit;
            this.bestDan = bestDan;
            // A positive CompareRank result raises bestDan to dan, so the stored best never ranks
            // below the current dan by CompareRank's ordering.
            if (Bean<TournamentMan>.Instance.CompareRank(this.dan, this.bestDan) > 0)
            {
                this.bestDan = this.dan;
            }
        }

        /// <summary>
		/// 刷新任务列表
		/// </summary>
		public void RefreshMissionList()
        {
            //当前赛季配置：普通赛 or 巅峰赛
            SeasonType curSeasonType = Bean<TournamentMan>.Instance.GetCurrenSeasonType();
            // Season types other than the two above leave missionList untouched and fire no
            // callback.
            switch (curSeasonType)
            {
                //普通赛
                case SeasonType.NORMAL:
                    {
                        RefreshMissionList<ConfNormalTournamentMission>();
                    }
                    break;
                //巅峰赛
                case SeasonType.BO3:
                    {
                        RefreshMissionList<ConfPeakTournamentMission>();
                    }
                    break;
                default:
                    {
                       
                    }
                    break;
            }
        }

        /// <summary>
        /// 根据赛季类型刷新响应任务列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        private void RefreshMissionList<T>() where T : ConfTournamentMission
        {
            //从表里面获取该模式所有任务
            var allMissions = Config.ReadFullDict<T>();
            // Returns before clearing, so a missing table keeps the previous list and skips the
            // callback.
            if (null == allMissions || null == allMissions.Values)
                return;

            missionList.Clear();
            using (var iter = allMissions.Values.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    var mission = iter.Current;
                    missionList.Add(mission);
                }
            }

            // Without finishedMissions, the list keeps the config dictionary's enumeration order.
            if (null != finishedMissions)
            {
                // Orders Open missions first, then Close, then Empty, with ascending id inside
                // each group. Example: Empty 1, Open 5, Close 2 and Open 3 sort to 3, 5, 2, 1.
                missionList.Sort(delegate (ConfTournamentMission l, ConfTournamentMission r)
                {
                    var stl = Bean<TournamentMan>.Instance.GetMissionStatus(l);
                    var str = Bean<TournamentMan>.Instance.GetMissionStatus(r);

                    if (AwardStatus.Open == stl)
                    {
                        if (AwardStatus.Open == str)
                            return l.id.CompareTo(r.id);
                        else
                            return -1;
                    }
                    else if (AwardStatus.Close == stl)
                    {
                        if (AwardStatus.Open == str)
                            return 1;
                        else if (AwardStatus.Empty == str)
                            return -1;
                        else
                            return l.id.CompareTo(r.id);
                    }
                    else
                    {
                        if (AwardStatus.Empty == str)
                            return l.id.CompareTo(r.id);
                        else
                            return 1;
                    }
                });
            }

            // Listeners run after every rebuild that reaches this point, whether or not the list
            // was sorted.
            if (null != Bean<TournamentMan>.Instance.OnMissionStatusChanged)
            {
                Bean<TournamentMan>.Instance.OnMissionStatusChanged();
            }
        }

        // 初始化战绩信息
        public void CreateBattleRecords(List<GTournamentHistory> histories)
        {
            recordsList.Clear();
            // Reset so that the full history is replayed from scratch.
            newestRecordTime = 0;
            if (null == histories)
                return;

            // Sorts the caller's list in place by ascending time. Each record must be strictly
            // newer than the last one kept, so a second record with the same time is dropped, and
            // so is a record with time 0.
            histories.Sort(delegate (GTournamentHistory l, GTournamentHistory r)
            {
                return l.time.CompareTo(r.time);
            });
            for (int i = 0; i < histories.Count; i++)
            {
                var record = histories[i];
                if (null == record)
                    continue;
                CreateBattleRecord(record.oldCredit, record.credit, record.oldDan, record.dan, record.oldStar, record.star, record.win, record.time, record.opponentName);
            }
        }

        // 增加一条战绩记录        
        public void CreateBattleRecord(int oldCredit, int credit, int oldDan, int dan, int oldStar, int star, bool win, long time, string name)
        {
            // The builder comes from a pool and may still hold earlier text, hence the length
            // reset. It is returned to the pool at the end on every path.
            var sb = ObjectPool<StringBuilder>.Alloc();
            sb.Length = 0;
            // The config is looked up by the new dan, so rank change messages name the rank after
            // the battle. With no config, nothing is written and no record is added.
            var rankConf = Bean<TournamentMan>.Instance.GetConfTournamentRank(dan);
            if (null != rankConf)
            {
                if (win)
                {
                    sb.Append(Locale.L("ui.tournament.record.win", name));
                    // At most one detail is added. A dan change comes first, then a credit gain
                    // for ranks with max_star 0, then a star gain. Example: a win at an unchanged
                    // dan with max_star 0 and credit going from 1200 to 1230 appends the credit
                    // text with 30.
                    if (oldDan != dan)
                    {
                        sb.Append(Locale.L("ui.tournament.record.danup", Locale.L(rankConf.name)));
                    }
                    else if (0 == rankConf.max_star && credit > oldCredit)
                    {
                        sb.Append(Locale.L("ui.tournament.record.wincredit", credit - oldCredit));
                    }
                    else if (0 < rankConf.max_star && star > oldStar)
                    {
                        sb.Append(Locale.L("ui.tournament.record.winstar", star - oldStar));
                    }
                }
                else
                {
                    // Losses mirror wins using drops: a dan change first, then lost credit, then
                    // lost stars.
                    sb.Append(Locale.L("ui.tournament.record.lose", name));
                    if (oldDan != dan)
                    {
                        sb.Append(Locale.L("ui.tournament.record.dandown", Locale.L(rankConf.name)));
                    }
                    else if (0 == rankConf.max_star && credit < oldCredit)
                    {
                        sb.Append(Locale.L("ui.tournament.record.losecredit", oldCredit - credit));
                    }
                    else if (0 < rankConf.max_star && star < oldStar)
                    {
                        sb.Append(Locale.L("ui.tournament.record.losestar", oldStar - star));
                    }
                }
            }

            // A bare win or lose line with no detail is still non-empty, so it is recorded.
            if (sb.Length > 0)
            {
                CreateBattleRecord(time, sb.ToString(), true);
            }
            ObjectPool<StringBuilder>.Dealloc(sb);
        }

        public void CreateBattleMessage(GTournamentMessage message)
        {
            if (null == message)
                return;
            // Each side's name goes through GetPlayerFullName with that side's server id before
            // the message is formatted.
            string record = Locale.L(
                "ui.tournament.record.message",
                Bean<TournamentMan>.Instance.GetPlayerFullName(message.winnerName, message.winnerServerId),
                Bean<TournamentMan>.Instance.GetPlayerFullName(message.loserName, message.loserServerId)
            );
            // discardOld is true, so a message no newer than the latest record is dropped.
            CreateBattleRecord(message.time, record, true);            
        }

        // 增加一条战绩记录        
        public void CreateBattleRecord(long time, string record, bool discardOld = true)
        {
            if (record.IsNullOrEmpty())
                return;

            // A strictly newer record advances newestRecordTime. With discardOld false, an older
            // record is appended at the end without moving it, so recordsList is then no longer in
            // time order.
            if (time > newestRecordTime)
            {
                newestRecordTime = time;
                recordsList.Add(record);
                if(null != Bean<TournamentMan>.Instance.OnAddRecord)
                    Bean<TournamentMan>.Instance.OnAddRecord();
            }
            else if(!discardOld)
            {
                recordsList.Add(record);
                if (null != Bean<TournamentMan>.Instance.OnAddRecord)
                    Bean<TournamentMan>.Instance.OnAddRecord();
            }
        }
    }
}
