/*
 * Arena part of the trial system: it keeps the shared DataRun.trials cache in step with the
 * server, throttles and retries opponent-match requests, shows one group of opponents sorted by
 * rank, claims one-time high-rank rewards and tracks when the timed daily arena reward can next be
 * claimed. Init hooks a background rank-change task, whose pushes store the new rank and may
 * refetch opponents, plus a per-second tick that recomputes CanGetReward and NextGetRewardTime
 * from reward times cached at login. Request methods submit tasks through NetworkMan, and their
 * callbacks write into cachedData before firing onEnemyDatasRes or OnHistoryGot; the tick fires
 * OnTimeTickUpdateUI. Static helpers turn cached enemy entries and the player's own data into
 * DataEnemyItem.
 */
using System;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// 竞技场相关模块
    /// </summary>
    public class TrialArenaModule : TrialSubBaseModule
    {
        /// <summary>
        /// Selected opponent slot, held in 0..3 by SetCurEnemyItemIndex.
        /// </summary>
        private int curEnemyItemIndex;

        /// <summary>
        /// Fired after a successful match reply, and also at once when cached opponents are still
        /// fresh.
        /// </summary>
        public Action onEnemyDatasRes;
        public FFAction OnHistoryGot;
        /// <summary>
        /// Written only by TickTimeCutDown once per second.
        /// </summary>
        private bool canGetReward;
        /// <summary>
        /// Reward times as seconds after the start of a day, built by CachedRewardTime at login;
        /// TickTimeCutDown indexes it, so it must be built and non-empty before the tick does any
        /// work.
        /// </summary>
        private List<long> cachedConfRewardTime;
        /// <summary>
        /// Updated only on ticks where the reward cannot be claimed; otherwise it keeps its
        /// previous value.
        /// </summary>
        private long nextGetRewardTime;

        private static int firstFakeRank;
        private static TrialArenaModule _instance;


        /// <summary>
        /// Time of the last successful match reply; NeedRequestEnemyDatas compares it with
        /// RequestEnemyTimeInterval.
        /// </summary>
        private long lastRequestEnemyDatasTime;
        /// <summary>
        /// Set after one automatic resend of a rejected match request, and cleared by the next
        /// accepted reply.
        /// </summary>
        private bool enemyDatasResent;

        /// <summary>
        /// 经常性的请求会导致菜狗，故设置时间间隔
        /// </summary>
        private const long RequestEnemyTimeInterval = 60;

        /// <summary>
        /// Blocks a second history request while one is pending; the reply callback clears it
        /// whatever the outcome.
        /// </summary>
        private bool isInGetHistoryCD;

        public event Action OnTimeTickUpdateUI;

        private bool ModuleUnlocked
        {
            get { return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ARENA); }
        }

        /// <summary>
        /// 第一次玩竞技场时伪造的初始排名
        /// </summary>
        public static int FirstFakeRank
        {
            get { return firstFakeRank; }
            set { firstFakeRank = value; }
        }

        /// <summary>
        ///  快捷访问竞技场相关功能
        /// </summary>
        public static TrialArenaModule Instance
        {
            get
            {
                if (_instance == null)
                {
                    // The cast result is cached; if it is null the lookup runs again on the next
                    // access.
                    _instance = Bean<TrialMan>.Instance.Arena as TrialArenaModule;
                }

                return _instance;
            }
        }

        /// <summary>
        /// 获取下一次可以领取竞技场奖励的时间，
        /// 如果用户可以领对于的下一个可以领取奖励的时间，如果用户不可以领则对于可以领取时间点
        /// </summary>
        public long NextGetRewardTime
        {
            get { return nextGetRewardTime; }
        }

        /// <summary>
        /// 当前是否可以领取竞技场奖励(两个固定时间点)
        /// </summary>
        public bool CanGetReward
        {
            get { return canGetReward; }
        }

        /// <summary>
        /// 当前选择的第几个对手
        /// </summary>
        public int CurShowEnemyItemIndex
        {
            get { return curEnemyItemIndex; }
        }

        /// <summary>
        /// 当前显示敌对的对手Item 数据
        /// </summary>
        public List<DataArenaEnemyItem> CurShowItemList
        {
            get { return cachedData.curShowItemList; }
        }

        public override void Init()
        {
            // cachedData is the shared DataRun.trials object, so changes here are visible to other
            // trial modules.
            cachedData = Singleton<DataRun>.Instance.trials;

            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskArenaRankChange>.CreateInstance());
            BGTaskArenaRankChange task = BackgroundSingletonTask<BGTaskArenaRankChange>.Instance;
            // Rank pushes from the background task reach OnCurRankChanged; Delegate.Combine keeps
            // other subscribers.
            task.OnRankChanged = (Action<LANRAREL.Realm.ArenaDataNotify>) Delegate.Combine(
                task.OnRankChanged,
                new Action<LANRAREL.Realm.ArenaDataNotify>(this.OnCurRankChanged));
            TimeMan tm = Bean<TimeMan>.Instance;
            // TickTimeCutDown runs on every second tick of TimeMan.
            tm.SecondTickEvent = (FFAction) Delegate.Combine(tm.SecondTickEvent, new FFAction(this.TickTimeCutDown));
        }

        public override void UpdateShow()
        {
        }

        /// <summary>
        /// 向服务器请求掠阵历史纪录
        /// </summary>
        public void CommitRequestArenaHistoryRecords()
        {
            if (!isInGetHistoryCD)
            {
                // Set before committing so repeated taps before the reply send only one request.
                this.isInGetHistoryCD = true;
                TaskArenaBattleRecordList task = new TaskArenaBattleRecordList();
                task.OnFinish(RevArenaHistoryRecords);
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
        }

        private void RevArenaHistoryRecords(NetworkTask t)
        {
            TaskArenaBattleRecordList task = t as TaskArenaBattleRecordList;
            isInGetHistoryCD = false;

            if (task != null && t.IsAccpeted)
            {
                var re = task.GetResult() as TaskArenaBattleRecordList.Result;
                if (re != null)
                {
                    // The server's list replaces the cached history whole.
                    cachedData.fightHistoryList = re.historyReCords;
                    if (OnHistoryGot != null)
                        OnHistoryGot();
                }
            }
        }

        /// <summary>
        /// 如果需要请求则返回NetworkTask
        /// 不需要请求则返回包null
        /// </summary>
        /// <returns></returns>
        public NetworkTask CommitRequestEnemyDatasIfNeed()
        {
            // Fresh cached opponents mean no task is sent; the callback fires synchronously and
            // null is returned.
            if (NeedRequestEnemyDatas())
            {
                return CommitRequestEnemyDatas();
            }
            else
            {
                if (onEnemyDatasRes != null)
                {
                    onEnemyDatasRes();
                }

                return null;
            }
        }


        /// <summary>
        /// 向服务器请求掠阵对手
        /// </summary>
        public NetworkTask CommitRequestEnemyDatas()
        {
            // With the arena locked nothing is sent, null is returned and onEnemyDatasRes is not
            // fired.
            if (!this.ModuleUnlocked)
            {
                return null;
            }
            else
            {
                TaskArenaMatchOpponent task = new TaskArenaMatchOpponent();
                task.OnFinish(OnRequestEnemyDatasRes);
                Bean<NetworkMan>.Instance.SyncCommit(task);
                return task;
            }
        }


        public void RequestArenaHighRankAward(int id)
        {
            // Three checks run before anything is sent: the reward id exists, it has not been
            // claimed, and its min_rank is not below cachedData.highRankReward.
            ConfArenaHighRankingReward conf = Config.Get<ConfArenaHighRankingReward>(id);
            if (conf == null)
            {
                LogMan.Crash("RequestArenaHighRankAward called but id is invalid!");
                return;
            }

            bool hasGot
                = Bean<TrialMan>.Instance.CheckArenaHighRankAwardHasGot(id);

            if (hasGot)
            {
                LogMan.Crash("RequestArenaHighRankAward called but id {0} arena award has got !", id);
                return;
            }

            // Example: a reward with min_rank 100 while highRankReward is 150 shows the
            // rank-not-enough message and sends nothing.
            if (conf.min_rank < cachedData.highRankReward)
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L(
                    "ui_one_time_reward_arena_rank_not_enough",
                    conf.min_rank));
                return;
            }

            TaskArenaHistoryTopAward taskArenaHistoryTopAward = new TaskArenaHistoryTopAward(id);
            taskArenaHistoryTopAward.OnFinish(OnRequestArenaTopAwardRes);
            Bean<NetworkMan>.Instance.SyncCommit(taskArenaHistoryTopAward);
        }

        public override void OnLoginSuccess()
        {
            base.OnLoginSuccess();
            // Reward times are parsed here, so the tick can only compute the reward state after
            // login.
            CachedRewardTime();
        }

        public override void RequestData(ETrialRequestType type, object parameter)
        {
            if (type == ETrialRequestType.ArenaMatchData)
            {
                CommitRequestEnemyDatas();
            }
            else if (type == ETrialRequestType.ArenaHighRankAward)
            {
                // The parameter must be a boxed int; any other type makes the unboxing cast throw.
                int id = (int) parameter;
                RequestArenaHighRankAward(id);
            }
        }

        /// <summary>
        /// 返回未完成的竞技场历史排名奖励个数。（包含竞技场没有达到的）
        /// </summary>
        /// <returns></returns>
        public override int GetPromptCount()
        {
            // Returns 0 or 1 only: it reports whether any reward is left to claim, not how many.
            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ARENA))
            {
                return 0;
            }

            var iEnumerator
                = Config.ReadFullDict<ConfArenaHighRankingReward>().Values.GetEnumerator();
            int maxRank = Bean<TrialMan>.Instance.CurHistoryHighRank;
            // A history-high rank of 0 is treated as never ranked, so no reward counts.
            if (maxRank == 0) // 未完成过排位赛
            {
                return 0;
            }

            while (iEnumerator.MoveNext())
            {
                ConfArenaHighRankingReward conf = iEnumerator.Current;
                if (conf != null)
                {
                    // A reward qualifies when the best rank reaches its threshold: best rank 80
                    // meets min_rank 100.
                    if (maxRank <= conf.min_rank)
                    {
                        bool hasGot
                            = Bean<TrialMan>.Instance.CheckArenaHighRankAwardHasGot(conf.id);
                        if (!hasGot)
                        {
                            return 1;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// 揭露时间倒计时
        /// </summary>
        public void TickTimeCutDown()
        {
            // cachedConfRewardTime is built at login, so the tick waits for it.
            if (!hasLogined)
            {
                return;
            }

            long now = Bean<TimeMan>.Instance.Now;
            long lastGetRewardTime = cachedData.lastGetRewardTime;
            long nowDayTime = Bean<TimeMan>.Instance.BeginningOfDay(now);

            long timePoint;
            int index = -1;
            // If no reward time has passed yet today, the latest reward moment is yesterday's last
            // one.
            long latestTime = TimeUtil.AddDaysToTimePoint(nowDayTime, -1) +
                              cachedConfRewardTime[cachedConfRewardTime.Count - 1];

            // Scans from the latest reward time down to find the most recent one already passed
            // today. With times 12:00 and 21:00 at 15:00, index becomes 0 and latestTime today
            // 12:00; at 10:00 none has passed, index stays -1 and latestTime is yesterday 21:00.
            for (int i = cachedConfRewardTime.Count - 1; i >= 0; i--)
            {
                timePoint = nowDayTime + cachedConfRewardTime[i];

                if (now > timePoint)
                {
                    index = i;
                    latestTime = nowDayTime + cachedConfRewardTime[i];
                    break;
                }
            }

            // Claimable when the last claim was before the latest reward moment; if the player
            // claimed after it, the next time is the following reward point (at 15:00 that is
            // today 21:00).
            if (lastGetRewardTime < latestTime)
            {
                canGetReward = true;
            }
            else
            {
                canGetReward = false;
                nextGetRewardTime = GetNextTime(index + 1, nowDayTime);
            }

            if (OnTimeTickUpdateUI != null)
            {
                OnTimeTickUpdateUI();
            }
        }

        public void MarkRankDownPromptChecked()
        {
            // Clears the drop flag that OnCurRankChanged sets.
            promptRankDown = false;
        }
        // --竞技场逻辑相关---------------------------------------------------------------------------begin-
        private bool promptRankDown = false;

        /// <summary>
        /// 竞技场排名改变时的回调
        /// </summary>
        /// <param name="p"></param>
        public void OnCurRankChanged(ArenaDataNotify p)
        {
            // A larger arena_rank number means the player dropped; a current rank of 0 means no
            // rank yet, so the first rank is no drop. The check must run before
            // SetRuntimeRankValue overwrites CurRank.
            promptRankDown = cachedData.CurRank != 0 && cachedData.CurRank < p.arena_rank;

            if (promptRankDown)
            {
                Bean<TrialMan>.Instance.OnTrialPromptChanged();
            }

            // The new rank is stored only after the drop check above, and the objective message
            // sent below reflects it.
            cachedData.SetRuntimeRankValue(p.arena_rank);
            Bean<TaskMan>
                .Instance.PostObjectiveConditionMessage(
                    ObjectiveConditionUniqueMessage.New(
                        ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ARENA_RANK,
                        true
                    )
                ); // 发到当前服
            // cachedData.rankChanged decides whether a fresh opponent list is needed; the match
            // reply clears it.
            if (cachedData.rankChanged)
            {
                CommitRequestEnemyDatas();
            }
        }

        /// <summary>
        /// 收到请求敌对对手的回调
        /// </summary>
        private void OnRequestEnemyDatasRes(NetworkTask t)
        {
            TaskArenaMatchOpponent task = t as TaskArenaMatchOpponent;

            if (task == null || !task.IsAccpeted)
            {
                // A rejected task is sent again once; after that the arena screen's or the next
                // rank change's request asks anew.
                if (!enemyDatasResent)
                {
                    enemyDatasResent = true;
                    CommitRequestEnemyDatas();
                }
                return;
            }

            // An accepted reply resets the resend flag so the next rejection can be resent once
            // again.
            enemyDatasResent = false;

            TaskArenaMatchOpponent.Result re = task.GetResult() as TaskArenaMatchOpponent.Result;

            // A missing result leaves the timestamp untouched, so the next NeedRequestEnemyDatas
            // call still asks again.
            if (re == null)
            {
                return;
            }

            // Recording the time here starts the throttle window checked by
            // HasRequestEnemyDatasOverTimeFromLast.
            lastRequestEnemyDatasTime = Bean<TimeMan>.Instance.Now;
            cachedData.SeteEnemyListData(re.enemyDatas);
            cachedData.SetRuntimeRankValue(re.curRank);
            Bean<TaskMan>
                .Instance.PostObjectiveConditionMessage(
                    ObjectiveConditionUniqueMessage.New(
                        ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_ARENA_RANK,
                        true
                    )
                ); // 发到当前服
            // Cleared after the new list is stored so a later rank push triggers a refetch only
            // when the data sets it again.
            cachedData.rankChanged = false;

            if (onEnemyDatasRes != null)
            {
                onEnemyDatasRes();
            }
        }

        private void OnRequestArenaTopAwardRes(NetworkTask t)
        {
            TaskArenaHistoryTopAward task = t as TaskArenaHistoryTopAward;
            if (task == null || !task.IsAccpeted)
            {
                LogMan.Error("OnRequestArenaTopAwardRes called but task == null || !task.IsAccpeted do return!");
                return;
            }

            TaskArenaHistoryTopAward.Result re = task.GetResult() as TaskArenaHistoryTopAward.Result;
            if (re == null)
            {
                LogMan.Error(
                    "OnRequestArenaTopAwardRes called but task.GetResult() as TaskArenaHistoryTopAward.Result is null! do return!");
                return;
            }

            // 更新奖励
            Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(re.item_bonus, true);
            cachedData.SynArenaHighRankIdList(re.arenaHighRankAwardGotList);
        }

        /// <summary>
        /// 设置当前选择的对手
        /// </summary>
        /// <param name="index"></param>
        public void SetCurEnemyItemIndex(int index)
        {
            this.curEnemyItemIndex = index;
            // Any index outside 0..3 selects the first opponent; 5 becomes 0.
            if (index < 0 || index >= 4)
            {
                curEnemyItemIndex = 0;
            }
        }

        /// <summary>
        /// 获取在指定下表下对手的guid
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public long ArenaOpponentGuid(int index)
        {
            if (index < 0 || index >= this.CurShowItemList.Count)
            {
                LogMan.Crash("ArenaOpponentGuid called but curEnemyItemIndex is invalid {0} ", index);
                // An invalid index yields guid 0 after logging.
                return 0;
            }

            return this.CurShowItemList[index].playerGuid;
        }

        /// <summary>
        /// 获取当前选中的对手的guid
        /// </summary>
        /// <returns></returns>
        public long ArenaOpponentGuid()
        {
            return ArenaOpponentGuid(curEnemyItemIndex);
        }

        /// <summary>
        /// 开始挑战当前选中的对手
        /// </summary>
        public void ArenaStartFight()
        {
            // The dungeon is entered with the guid of the selected slot; that guid is 0 when the
            // slot is out of range.
            Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.Arena, 0, ArenaOpponentGuid(curEnemyItemIndex));
        }

        /// <summary>
        /// 判断是否需要请求
        /// </summary>
        public bool NeedRequestEnemyDatas()
        {
            // Requests when nothing is cached yet or when the last successful reply is older than
            // RequestEnemyTimeInterval.
            return cachedData.enemyDatas == null || HasRequestEnemyDatasOverTimeFromLast();
        }

        public bool HasRequestEnemyDatasOverTimeFromLast()
        {
            return Bean<TimeMan>.Instance.SinceThen(lastRequestEnemyDatasTime) > RequestEnemyTimeInterval;
        }

        /// <summary>
        /// 切换到下一组对手数据
        /// </summary>
        /// <returns></returns>
        public bool ChangeEnemyData()
        {
            // Moves cachedData to another opponent group and then rebuilds the displayed list from
            // it; the result is always true.
            cachedData.ChangeCurShowEnemyGroup();
            CreateShowData();
            return true;
        }

        /// <summary>
        /// 缓存配置的时间 转为具体的秒
        /// </summary>
        private void CachedRewardTime()
        {
            cachedConfRewardTime = new List<long>();
            for (int i = 0; i < Config.arenaconst.award_times.Length; i++)
            {
                // Each entry parses as a time of day: "21:30:00" becomes 77400 seconds. An empty
                // entry means 0, the start of the day, and an unparsable one makes TimeSpan.Parse
                // throw.
                string confStartTime = Config.arenaconst.award_times[i];
                cachedConfRewardTime.Add(
                    string.IsNullOrEmpty(confStartTime)
                        ? 0
                        : (long) TimeSpan.Parse(confStartTime).TotalSeconds);
            }
        }

        /// <summary>
        /// 返回下一次领取奖励的时间点
        /// </summary>
        private long GetNextTime(int index, long dayTime)
        {
            // index may equal Count, meaning past the last reward time today; anything outside
            // 0..Count logs and returns the start of the day.
            if (index < 0 || index > cachedConfRewardTime.Count)
            {
                LogMan.Crash("GetNextTime called but index < 0 || index > cachedConfRewardTime.Count index is {0}",
                    index);
                return dayTime;
            }

            if (index == cachedConfRewardTime.Count)
            {
                // After the last reward time the next one is tomorrow's first: at 22:00 with 12:00
                // and 21:00 that is tomorrow 12:00.
                return TimeUtil.AddDaysToTimePoint(dayTime, 1) + cachedConfRewardTime[0];
            }

            return dayTime + cachedConfRewardTime[index];
        }

        /// <summary>
        /// 根据请求回来的数据 创建当前显示的数据
        /// </summary>
        private void CreateShowData()
        {
            // The chosen group must exist and hold exactly enemy_count_pre_group entries, or the
            // displayed list is left as it was.
            if (cachedData.enemyDatas.Count <= cachedData.curShowGroupIndex
                || cachedData.enemyDatas[cachedData.curShowGroupIndex].Count !=
                Config.arenaconst.enemy_count_pre_group)
            {
                LogMan.Warning(
                    "cachedData.enemyDatas.Count == 0 ||cachedData.enemyDatas[0].Count != Config.arenaconst.enemy_count_pre_group  set testData!");
                return;
            }

            if (cachedData.curShowItemList == null)
            {
                cachedData.InitBaseData();
            }

            List<DataArenaEnemyItem> curGroupItemList =
                cachedData.enemyDatas[cachedData.curShowGroupIndex];
            for (int i = 0; i < Config.arenaconst.enemy_count_pre_group; i++)
            {
                // Entries are copied into the existing display items in place, so references held
                // by the UI stay valid.
                cachedData.curShowItemList[i].CopyFrom(curGroupItemList[i]);
            }

            // Sorted by ascending rank number, so the last entry has the largest rank.
            cachedData.curShowItemList.Sort(SortShowList);
        }

        private int SortShowList(DataArenaEnemyItem item1, DataArenaEnemyItem item2)
        {
            // A null entry compares equal to anything.
            if (item2 == null || item1 == null)
            {
                return 0;
            }

            return item1.rank.CompareTo(item2.rank);
        }

        /// <summary>
        /// DataArenaEnemyItem 转换成DataEnemyItem
        /// </summary>
        /// <param name="arenaItem"></param>
        /// <returns></returns>
        public static DataEnemyItem ToDataEnemyItem(DataArenaEnemyItem arenaItem)
        {
            if (arenaItem == null)
            {
                LogMan.Error("arenaItem is null~!");
                return null;
            }

            DataEnemyItem item = arenaItem.ToDataEnemyItem();
            item.showTexts.Add(Locale.L("ui_trial_arena_match_vs_fight_power", arenaItem.fightPower));

            // A rank of 0 or below shows the no-rank text instead of a number.
            if (arenaItem.rank > 0)
            {
                item.showTexts.Add(Locale.L("ui_trial_arena_match_vs_rank", arenaItem.rank));
            }
            else
            {
                item.showTexts.Add(Locale.L("ui.top.tournament.leaderboard.null"));
            }

            return item;
        }


        /// <summary>
        /// 获取角色自己的item
        /// </summary>
        /// <returns></returns>
        public static DataEnemyItem GetSelfItem()
        {
            // Own data is refreshed for the attack side before it is read.
            Singleton<DataRun>.Instance.trials.UpdateCurUserData(BattlePositionType.Attack);
            var trialRun = Singleton<DataRun>.Instance.trials;

            // 当玩家是第一次玩这个功能的时候 假排名
            if (trialRun.NeedFakeRankWhenFirstPlayArena())
            {
                // On a first arena visit the player is shown one place below the last displayed
                // opponent: ranks 120, 150, 180 and 200 give 201. With no displayed opponents the
                // fake rank stays 0.
                int fakeRank = 0;

                if (TrialArenaModule.Instance.CurShowItemList != null &&
                    TrialArenaModule.Instance.CurShowItemList.Count > 0)
                    fakeRank = TrialArenaModule.Instance.CurShowItemList[TrialArenaModule.Instance.CurShowItemList.Count - 1]
                        .rank + 1;

                FirstFakeRank = fakeRank;
                trialRun.FakeRank(FirstFakeRank);
            }

            DataEnemyItem self = ToDataEnemyItem(Singleton<DataRun>.Instance.trials.CurUserData);

            // The current server id is stamped on the player's own item.
            if (self != null)
                self.serverId = Bean<ServerMan>.Instance.GetCurrentServerId();
            return self;
        }

        /// <summary>
        /// 获取指定下标的DataEnemyItem
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static DataEnemyItem GetEnemyItemByIntex(int index)
        {
            // Logs and returns null when the display list is missing or too short for the index.
            if (Instance.CurShowItemList != null && Instance.CurShowItemList.Count > index)
                return ToDataEnemyItem(Instance.CurShowItemList[index]);

            LogMan.Error(String.Format("Instance.CurShowItemList = {0}, Instance.CurShowItemList.Count = {1}",
                Instance.CurShowItemList, Instance.CurShowItemList == null ? 0 : Instance.CurShowItemList.Count));
            return null;
        }
        // --竞技场逻辑相关---------------------------------------------------------------------------end-
    }
}
