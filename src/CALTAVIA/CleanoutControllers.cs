/*
 * Drives repeated dungeon sweeps for several play modes and turns each server result into display
 * rows. Each controller is built with a target count, and Init caps it by the subclass's
 * LimitCount and snapshots the role's stats. RequestToDisplay either serves rows already buffered
 * in originList or calls the subclass FetchData, which submits a wipe through DungeonMan. The
 * subclass callback checks the reply, converts each run with CreateCleanoutData and hands the rows
 * to ProcessCleanoutData. Buffered rows then move into displayList, and OnDataReady reports the
 * count, with Current pointing at the controller only during that event.
 */
using LANRAREL.Realm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CALTAVIA
{
    /// <summary>
    /// 竞技场扫荡
    /// </summary>
    public class ArenaCleanoutController : CleanoutController
    {
        /// <summary>
        /// Run count for a repeat sweep while the static IsUseDefaultCount flag is true.
        /// </summary>
        public const int DefaultCount = 5;
        /// <summary>
        /// Repeat count used once IsUseDefaultCount is false; the flag is static, so it switches
        /// every arena controller at once.
        /// </summary>
        public const int CleanOutFiftyTimes = 50;//为了扫荡50次
        private long areanOpponentId;

        //原本需求是扫荡和再次扫荡默认5次，后面改成了扫荡5次，再次扫荡50次
        public static bool IsUseDefaultCount = true;

        /// <summary>
        /// The opponent id is stored before Init because FetchData sends it; Init reads LimitCount,
        /// which here depends only on the arena dungeon id from config.
        /// </summary>
        public ArenaCleanoutController(long areanOpponentId, int count)
        {
            this.areanOpponentId = areanOpponentId;
            Init(count);
        }

        /// <summary>
        /// All arena sweeps share one dungeon id from the arena constants, so CreateCleanoutData
        /// looks up base money for that dungeon.
        /// </summary>
        public override int DungeonId
        {
            get
            {
                return Config.arenaconst.arena_dungeon_id;
            }
        }

        private bool again = false;
        /// <summary>
        /// Always allows another sweep, whereas the base class never does.
        /// </summary>
        public override bool CanCleanoutAgain()
        {
            return true;
        }

        /// <summary>
        /// Chooses between 5 and 50 from the static IsUseDefaultCount flag.
        /// </summary>
        public override int CleanoutAgainCount
        {
            get
            {
                return IsUseDefaultCount ? DefaultCount : CleanOutFiftyTimes;
            }
        }

        /// <summary>
        /// Only the cost-based maximum applies here; no daily challenge cap is read, unlike the
        /// dungeon and daily controllers.
        /// </summary>
        public override int LimitCount
        {
            get
            {
                return DungeonMan.GetMaxTimesForDungeonCost(DungeonId);
            }
        }

        /// <summary>
        /// The count argument is ignored: each request asks for RealCount runs against the stored
        /// opponent, with dungeon id 0, and CreateDataList receives the reply.
        /// </summary>
        protected override void FetchData(int count)
        {
            Bean<DungeonMan>.Instance.CommitDungeonWipe(DungeonPlayType.Arena, 0, areanOpponentId, this.RealCount, CreateDataList);
        }

        /// <summary>
        /// A null reply or award list only stops the sweep. A missing cost list, or one whose
        /// length differs from the award lists, is logged as an error and also stops it, because
        /// costs and awards are paired by index.
        /// </summary>
        private void CreateDataList(TaskDungeonWipe.Result result)
        {
            if (result == null || result.dungeonOverAwardLists == null)
            {
                StopCleanout();
                return;
            }
            if (result.costList == null || result.costList.Count != result.dungeonOverAwardLists.Count)
            {
                LogMan.Error("竞技场扫荡返回的数据格式不正确");
                StopCleanout();
                return;
            }
            // This local list hides the base displayList field; its rows go into the buffer
            // through ProcessCleanoutData, not straight to display.
            List<CleanoutData> displayList = new List<CleanoutData>();
            for (int i = 0; i < result.dungeonOverAwardLists.Count; ++i)
            {
                var data = CreateCleanoutData(result.costList[i], result.dungeonOverAwardLists[i]);
                displayList.Add(data);
            }
            ProcessCleanoutData(displayList);
        }
    }

    /// <summary>
    /// 赏金任务扫荡
    /// </summary>
    public class BountyMissionCleanoutController : CleanoutController
    {
        /// <summary>
        /// Slot index of the bounty mission, passed as the extra argument of the wipe request.
        /// </summary>
        private int index;
        private int dungeonId;

        public BountyMissionCleanoutController(int index, int dungeonId, int targetCount)
        {
            this.index = index;
            this.dungeonId = dungeonId;
            Init(targetCount);
        }

        public override int DungeonId
        {
            get
            {
                return dungeonId;
            }
        }

        /// <summary>
        /// Entry point for the bounty flow; it calls FetchData directly instead of going through
        /// RequestToDisplay.
        /// </summary>
        public void Request()
        {
            FetchData(TargetCount);
        }

        /// <summary>
        /// Always asks for exactly one run whatever count is, with opponent id 0.
        /// </summary>
        protected override void FetchData(int count)
        {
            Bean<DungeonMan>.Instance.CommitDungeonWipe(DungeonPlayType.BountyMission, dungeonId, 0, 1, CreateData, index);
        }

        /// <summary>
        /// Handles the single-run reply without ProcessCleanoutData, so originList, DataList and
        /// OnDataReady are untouched on this path. Any missing or empty list stops the sweep;
        /// otherwise only element 0 of the costs and of the award lists is used.
        /// </summary>
        void CreateData(TaskDungeonWipe.Result result)
        {
            if (result == null || result.dungeonOverAwardLists == null || result.costList == null || result.costList.Count == 0 || result.dungeonOverAwardLists.Count == 0)
            {
                StopCleanout();
                return;
            }
            var cost = result.costList[0];
            var awardList = result.dungeonOverAwardLists[0];
            // The cost is synced before tracking starts, so spent resources are applied but not
            // counted among the tracked bonuses.
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(cost);

            // Awards are synced between StartTrack and GetChangedBonuses so the tracker records
            // what they changed; null entries are skipped.
            Bean<TrackerMan>.Instance.StartTrack();
            for (int i = 0; i < awardList.Count; ++i)
            {
                if (awardList[i] != null)
                {
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(awardList[i]);
                }
            }
            var bonuses = Bean<TrackerMan>.Instance.GetChangedBonuses();
            // Ends the tracker display with TRACKING_NONE and false, then stops tracking, before
            // the collected bonuses are handed on.
            Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE, false);
            Bean<TrackerMan>.Instance.StopTrack();
            // If the bounty module is not a TrialBountyMissionModule, the cast yields null and the
            // bonuses go nowhere.
            TrialBountyMissionModule bounty = Bean<TrialMan>.Instance.BountyMission as TrialBountyMissionModule;
            if (bounty != null) bounty.OnCleanoutProcessDataDone(bonuses);
        }
    }

    /// <summary>
    /// Base for all sweep controllers. Rows go from a subclass callback into originList, which
    /// holds fetched but unshown rows, and DataReady moves them into displayList, so a batch of
    /// several runs can be shown a few at a time.
    /// </summary>
    public abstract class CleanoutController
    {
        /// <summary>
        /// 当前正在生成扫荡数据
        /// </summary>
        public static CleanoutController Current { get; private set; }

        /// <summary>
        /// Converted rows waiting to be shown, oldest first; DataReady removes them from the front.
        /// </summary>
        protected readonly List<CleanoutData> originList = new List<CleanoutData>();
        /// <summary>
        /// Rows already shown, in order; exposed as DataList and counted against RealCount by
        /// IsCleanoutFinished.
        /// </summary>
        protected readonly List<CleanoutData> displayList = new List<CleanoutData>();

        public abstract int DungeonId { get; }

        //raw
        public int TargetCount { get; protected set; }

        //filter
        public int MainDropId { get; protected set; }
        /// <summary>
        /// Subclasses return their cap on runs; the default is unbounded, so RealCount equals
        /// TargetCount.
        /// </summary>
        public virtual int LimitCount
        {
            get { return int.MaxValue; }
        }

        //----------------------------------------------------------------------
        public int RealCount { get; private set; }

        /// <summary>
        /// How many buffered rows the next DataReady moves to display; set by RequestToDisplay and
        /// clamped in DataReady.
        /// </summary>
        int displayDelta;
        /// <summary>
        /// One-shot callback set by FetchData(count, act); while set, it replaces DataReady for the
        /// next finished batch.
        /// </summary>
        private Action onFetchFinish;

        public List<CleanoutData> DataList { get { return displayList; } }

        //扫荡掉落
        public List<ConfBonus> ProbableDropList
        {
            // Taken from the last shown row only, so it reflects the latest run; null when nothing
            // is shown or that run had no probable drops.
            get
            {
                CleanoutData last = displayList.LastOrDefaultEx();
                return last != null ? last.probableDropList : null;
            }
        }

        //数据准备完毕
        public event Action<int> OnDataReady;

        protected CleanoutController()
        {
        }

        /// <summary>
        /// Re-runs Init, which clears both lists and takes a new role snapshot; a pending
        /// onFetchFinish callback and displayDelta are left as they are.
        /// </summary>
        public virtual void Reset(int targetCount)
        {
            Init(targetCount);
        }

        /// <summary>
        /// Init calls the virtual LimitCount, so any subclass field it reads must be set before
        /// Init in the constructor. Example: target 10 with a limit of 3 gives RealCount 3; a limit
        /// of 0 gives 0 and a warning.
        /// </summary>
        protected void Init(int targetCount)
        {
            TargetCount = targetCount;
            RealCount = FFMathf.Min(TargetCount, LimitCount);
            if (RealCount == 0) LogMan.Warning("实际扫荡次数为0!!!");
            originList.Clear();
            displayList.Clear();
            // The snapshot is taken here, before any run's cost or awards are synced into ItemMan.
            SaveRoleStatus();
        }

        /// <summary>
        /// Only shown rows count, not buffered ones; after StopCleanout sets RealCount to 0 this is
        /// always true.
        /// </summary>
        public virtual bool IsCleanoutFinished()
        {
            return displayList.Count >= RealCount;
        }

        /// <summary>
        /// Zeroing RealCount makes RequestToDisplay stop fetching; buffered and shown rows are
        /// kept.
        /// </summary>
        public void StopCleanout()
        {
            RealCount = 0;
        }

        /// <summary>
        /// The dungeon's base money goes into moneyList first. Then the cost is synced into
        /// ItemMan, and the awards are classified by DungeonMan and read back from its
        /// preDungeonRewardDic by reward type. Each bonus is then routed to moneyList, awardList or
        /// probableDropList.
        /// </summary>
        protected virtual CleanoutData CreateCleanoutData(LANRAREL.Realm.GCostOrBonusResult cost, List<LANRAREL.Realm.GCostOrBonusResult> awardList, bool isCritical = false)
        {
            //1.处理消耗
            //2.处理奖励
            //3.分离“大世界地图副本通关基础金钱”
            //4.暴击标记
            //5.主物品收集数
            CleanoutData data = new CleanoutData()
            {
                awardList = new List<ConfBonus>(),
                moneyList = new List<ConfBonus>(),
                isCritical = isCritical
            };
            // Dungeon id 0 means no base money is split off; a non-positive value from the lookup
            // is reset to 0 below.
            int extractMoney = DungeonId != 0 ? DungeonMan.GetDungeonBaseMoney(DungeonId) : 0;
            if (extractMoney > 0)
            {
                data.moneyList.Add(new ConfBonus()
                {
                    bonus_type = EGoodsType.GOODS_MONEY,
                    bonus_count = extractMoney
                });
            }
            else
            {
                extractMoney = 0;
            }

            if (cost != null)
            {
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(cost);
            }
            Bean<DungeonMan>.Instance.ClassifyDungeonReward(awardList);

            // Main drop counts are summed over every reward type not skipped here, probable drops
            // included.
            foreach (var kv in Bean<DungeonMan>.Instance.Data.preDungeonRewardDic)
            {
                // Lose-return rewards never appear in a sweep row.
                if (kv.Key == DungeonFinishAwardType.LoseReturn)
                {
                    continue;
                }

                // Tower chest rewards are left out only when this controller is a
                // TowerCleanoutController.
                var towerCleanout = this as TowerCleanoutController;
                if (kv.Key == DungeonFinishAwardType.TowerChest && towerCleanout != null)
                {
                    continue;
                }
                var bonusList = kv.Value;
                // The list is created only when this bucket has entries, so a run with no probable
                // drops keeps probableDropList null.
                if (kv.Key == DungeonFinishAwardType.ProbableDrop && bonusList.Count > 0)
                {
                    data.probableDropList = new List<ConfBonus>();
                }
                for (int i = 0; i < bonusList.Count; ++i)
                {
                    ConfBonus b = bonusList[i];
                    if (MainDropId != 0 && MainDropId == b.bonus_id)
                    {
                        data.mainDropId = MainDropId;
                        data.mainDropCount += b.bonus_count;
                    }
                    if (kv.Key == DungeonFinishAwardType.ProbableDrop)
                    {
                        data.probableDropList.Add(b);
                    }
                    else
                    {
                        // Stamina, spirit and tower points from non-probable rewards are dropped
                        // and appear in neither list.
                        if (b.bonus_type == EGoodsType.GOODS_STAMINA || b.bonus_type == EGoodsType.GOODS_SPIRIT)
                        {
                            continue;
                        }

                        if (b.bonus_type == EGoodsType.GOODS_TOWER_POINT)
                        {
                            continue;
                        }

                        // Only the first money bonus absorbs the base money. Example: base 100 and
                        // reward 150 leaves 50 in awardList; reward 80 gives -20, which is logged
                        // and not added; a second money bonus is kept in full.
                        if (b.bonus_type == EGoodsType.GOODS_MONEY)
                        {
                            b.bonus_count -= extractMoney;
                            extractMoney = 0;
                            if (b.bonus_count > 0) data.awardList.Add(b);
                            else if (b.bonus_count < 0)
                            {
                                LogMan.Warning("扫荡实际得到的金币比预计的少");
                            }
                        }
                        else if (b.bonus_type == EGoodsType.GOODS_EXP
                            || b.bonus_type == EGoodsType.GOODS_ARENA_MONEY)
                        {
                            // Experience and arena money join the base money in moneyList rather
                            // than awardList.
                            data.moneyList.Add(b);
                        }
                        else
                        {
                            data.awardList.Add(b);
                        }
                    }
                }
            }
            // Base money still unmatched means the reward held no money bonus; the base stays in
            // moneyList and a warning is logged.
            if (extractMoney > 0)
            {
                LogMan.Warning("扫荡预计得到的金币实际没有得到");
            }
            // The comparator returns 1 when the right item is experience, so experience entries
            // sort ahead of the rest; entries of one type compare equal.
            data.moneyList.Sort((ConfBonus l, ConfBonus r) =>
            {
                if (l == r || l.bonus_type == r.bonus_type) return 0;
                else if (r.bonus_type == EGoodsType.GOODS_EXP) return 1;
                else return -1;
            });
            return data;
        }

        //----------------------------------------------------------------------
        protected void ProcessCleanoutData(List<CleanoutData> dungeonOverAwardLists)
        {
            // A null batch is logged and ignored, so neither onFetchFinish nor DataReady runs and
            // a waiting caller gets no event.
            if (dungeonOverAwardLists == null)
            {
                LogMan.Error("扫荡返回结果不正确");
                return;
            }
            // Appends after rows already buffered, so earlier unshown rows are shown first.
            originList.AddRange(dungeonOverAwardLists);
            OnProcessCleanoutDataFinished();
        }

        /// <summary>
        /// Single-row form of the method above, with the same null handling.
        /// </summary>
        protected void ProcessCleanoutData(CleanoutData dungeonOverAwardList)
        {
            if (dungeonOverAwardList == null)
            {
                LogMan.Error("扫荡返回结果不正确");
                return;
            }
            originList.Add(dungeonOverAwardList);
            OnProcessCleanoutDataFinished();
        }
        
        /// <summary>
        /// Runs the pending callback once and clears it before any later batch; rows move to
        /// display only when no callback is pending.
        /// </summary>
        protected void OnProcessCleanoutDataFinished()
        {
            if (onFetchFinish != null)
            {
                onFetchFinish();
                onFetchFinish = null;
            }
            else
            {
                DataReady();
            }
        }

        /// <summary>
        /// Subclasses submit a wipe request and, in its callback, feed rows back through
        /// ProcessCleanoutData or stop the sweep.
        /// </summary>
        protected abstract void FetchData(int count);

        /// <summary>
        /// 再次扫荡
        /// </summary>
        /// <returns></returns>
        public virtual bool CanCleanoutAgain()
        {
            return false;
        }

        /// <summary>
        /// Number of runs a repeat sweep uses; 1 unless a subclass overrides it.
        /// </summary>
        public virtual int CleanoutAgainCount
        {
            get { return 1; }
        }

        /// <summary>
        /// index is zero-based and shown one-based, so row 0 is labelled as the first.
        /// </summary>
        public virtual string CleanoutOrderLocale(int index)
        {
            return Locale.L("ui_trial_cleanout_order_desc", index + 1);
        }

        #region Read
        /// <summary>
        /// 请求依次扫荡
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public void RequestToDisplay(int count = 1)
        {
            // Zero or negative counts do nothing.
            if (count <= 0)
            {
                return;
            }
            // Enough rows are buffered, so they are shown without a request. Example: 5 buffered
            // and count 2 shows 2 and leaves 3.
            if (originList.Count >= count)
            {
                displayDelta = count;
                DataReady();
            }
            else if(!IsCleanoutFinished())
            {
                // Otherwise only the shortfall is requested, and it becomes displayDelta. Example:
                // 1 buffered and count 3 requests 2 runs, and the next DataReady moves 2 rows from
                // the front. If the sweep is finished, nothing happens and OnDataReady is not
                // raised.
                int delta = count - originList.Count;
                displayDelta = delta;
                FetchData(delta);
            }
        }

        /// <summary>
        /// Fetches without displaying: rows stay buffered and act runs instead of DataReady when
        /// the batch completes, leaving a later RequestToDisplay to show them.
        /// </summary>
        public void FetchData(int count, Action act)
        {
            this.onFetchFinish = act;
            FetchData(count);
        }

        /// <summary>
        /// If fewer rows are buffered than displayDelta, it is clamped with a warning. Null rows
        /// are skipped for display but still removed, so the count passed to OnDataReady can exceed
        /// the rows added.
        /// </summary>
        private void DataReady()
        {
            if (displayDelta > originList.Count)
            {
                displayDelta = originList.Count;
                LogMan.Warning("originDataList无法满足需求");
            }
            for (int i = 0; i < displayDelta; ++i)
            {
                var origin = originList[i];
                if (origin != null)
                {
                    displayList.Add(origin);
                }
            }
            originList.RemoveRange(0, displayDelta);
            // Current is set only while the event runs, so handlers can read which controller
            // raised it; it is cleared afterwards, even with no handlers.
            Current = this;
            if (OnDataReady != null) OnDataReady(displayDelta);
            Current = null;
        }
        #endregion

        #region Properties
        public int oldLevel { get; private set; }
        public int oldSpirit { get; private set; }
        public int oldStamina { get; private set; }
        public long oldFightPower { get; private set; }

        /// <summary>
        /// Captures level, spirit, stamina and fight power as of Init, kept in the old* properties
        /// for comparison with the role's later state.
        /// </summary>
        private void SaveRoleStatus()
        {
            DataRoleRun dataRole = Singleton<DataRun>.Instance.role;
            oldLevel = dataRole.level;
            oldSpirit = dataRole.spirit;
            oldStamina = dataRole.stamina;
            oldFightPower = Bean<FightPowerMan>.Instance.FightPower;
        }
        #endregion
    }

    /// <summary>
    /// 扫荡统一数据格式
    /// </summary>
    public class CleanoutData
    {
        /// <summary>
        /// Base dungeon money plus experience and arena money, with experience sorted first.
        /// </summary>
        public List<ConfBonus> moneyList;
        /// <summary>
        /// Remaining rewards, including any money left after the base amount is subtracted.
        /// </summary>
        public List<ConfBonus> awardList;
        /// <summary>
        /// Null unless the run had probable drops.
        /// </summary>
        public List<ConfBonus> probableDropList;
        public bool isCritical;

        //1st PLAY
        public int mainDropId;
        /// <summary>
        /// Sum of bonus_count for MainDropId in this run; mainDropId stays 0 when the main drop did
        /// not appear.
        /// </summary>
        public int mainDropCount;
    }

    /// <summary>
    /// 每日扫荡
    /// </summary>
    public class DailyDungeonCleanoutController : CleanoutController
    {
        /// <summary>
        /// Set before Init, since DungeonId and LimitCount read it.
        /// </summary>
        private readonly ConfDailyDungeon dailyDungeon;

        public DailyDungeonCleanoutController(ConfDailyDungeon dailyDungeon, int targetCount)
        {
            this.dailyDungeon = dailyDungeon;
            Init(targetCount);
        }

        public override int DungeonId
        {
            get { return dailyDungeon.dungeon_id; }
        }

        /// <summary>
        /// The smaller of today's remaining plays for the linked daily play and the cost-based
        /// maximum. Example: 2 plays left and cost allowing 5 gives 2.
        /// </summary>
        public override int LimitCount
        {
            get
            {
                return FFMathf.Min(Bean<DailyPlayMan>.Instance.GetRemainPlayTimes(Config.Get<ConfDailyPlay>(dailyDungeon.daily_play_id, true)), DungeonMan.GetMaxTimesForDungeonCost(DungeonId));
            }
        }

        /// <summary>
        /// Always one run per request, passing the daily dungeon config as the extra argument.
        /// </summary>
        protected override void FetchData(int count)
        {
            Bean<DungeonMan>.Instance.CommitDungeonWipe(DungeonPlayType.DailyDungeon, dailyDungeon.dungeon_id, 0, 1, CreateDataList, dailyDungeon);
        }

        /// <summary>
        /// The cost list, the award lists and the reported count must all agree before they are
        /// paired by index; any mismatch logs an error and stops the sweep.
        /// </summary>
        void CreateDataList(TaskDungeonWipe.Result result)
        {
            if (result == null || result.dungeonOverAwardLists == null)
            {
                StopCleanout();
                return;
            }
            if (result.costList == null || result.costList.Count != result.dungeonOverAwardLists.Count || result.costList.Count != result.count)
            {
                LogMan.Error("副本扫荡返回的数据格式不正确");
                StopCleanout();
                return;
            }
            List<CleanoutData> displayList = new List<CleanoutData>();
            for (int i = 0; i < result.count; ++i)
            {
                var data = CreateCleanoutData(result.costList[i], result.dungeonOverAwardLists[i], false);
                displayList.Add(data);
            }
            ProcessCleanoutData(displayList);
        }
    }

    /// <summary>
    /// 副本扫荡
    /// </summary>
    public class DungeonCleanoutController : CleanoutController
    {
        private readonly int dungeonId;
        private DataHero hero;
        /// <summary>
        /// Item count held when the controller was built or reset, before any sweep rewards.
        /// </summary>
        private int mainDropCount;
        /// <summary>
        /// Target quantity of the main drop; 0 means no target.
        /// </summary>
        private int tartgetDropCount;//同下
        /// <summary>
        /// Held count plus the main drop from rows already shown; buffered rows are not included.
        /// Returns 0 without a main drop.
        /// </summary>
        public int MainDropCount
        {
            get
            {
                if (MainDropId != 0)
                {
                    int curCout = 0;
                    for (int i = 0; i < DataList.Count; ++i)
                    {
                        var item = DataList[i];
                        if (item != null && item.mainDropId == MainDropId)
                        {
                            curCout += item.mainDropCount;
                        }
                    }
                    return mainDropCount + curCout;
                }
                return 0;
            }
        }

        //tartgetDropCount为0的话就没有目标限制
        public DungeonCleanoutController(int dungeonId, int targetCount, int mainDropId = 0, int tartgetDropCount = 0)
        {
            this.dungeonId = dungeonId;
            var dungeonConf = Config.Get<ConfDungeon>(this.dungeonId, true);
            //配置表有配置掉落，也有传进有掉落的话优先使用传进来的掉落，因为会显示不出掉落
            if (mainDropId > 0)
            {
                // A positive argument takes precedence over the config's main_drop_id; with
                // neither, MainDropId stays 0 and main drop tracking is off.
                MainDropId = mainDropId;
            }
            else if (dungeonConf != null && dungeonConf.main_drop_id > 0)
            {
                MainDropId = dungeonConf.main_drop_id;
            }

            // Held count, target and hero are read only when there is a main drop; otherwise
            // tartgetDropCount stays 0 even if one was passed.
            if (MainDropId > 0)
            {
                mainDropCount = Bean<ItemMan>.Instance.GetItemCountByID(MainDropId);
                this.tartgetDropCount = tartgetDropCount;
                CalHero();
            }
            // Init comes last because LimitCount reads the dungeon id set above.
            Init(targetCount);
        }

        public override int DungeonId
        {
            get { return dungeonId; }
        }

        /// <summary>
        /// A repeat is offered only after a single-run sweep.
        /// </summary>
        public override bool CanCleanoutAgain()
        {
            return TargetCount == 1;
        }
                
        /// <summary>
        /// No config means a limit of 0. With a count_limit, the cap is the smaller of the cost
        /// maximum and the challenges left today. Example: limit 10 with 7 done and cost allowing
        /// 20 gives 3.
        /// </summary>
        public override int LimitCount
        {
            get
            {
                var conf = Config.Get<ConfDungeon>(DungeonId, true);
                if (conf == null) return 0;
                int times = DungeonMan.GetMaxTimesForDungeonCost(DungeonId);
                if (conf.count_limit > 0)
                {
                    times = FFMathf.Min(times, conf.count_limit - Bean<DungeonMan>.Instance.GetTotayChallengeCount(DungeonId));
                }
                return times;
            }
        }

        /// <summary>
        /// After the base re-init, the held count and hero are refreshed; the drop target keeps its
        /// constructor value.
        /// </summary>
        public override void Reset(int targetCount)
        {
            base.Reset(targetCount);
            if (MainDropId != 0)
            {
                mainDropCount = Bean<ItemMan>.Instance.GetItemCountByID(MainDropId);
                CalHero();
            }
        }

        /// <summary>
        /// Unlike the daily and bounty controllers, this requests the full count in one call.
        /// </summary>
        protected override void FetchData(int count)
        {
            Bean<DungeonMan>.Instance.CommitDungeonWipe(DungeonPlayType.Standard, dungeonId, 0, count, CreateDataList);
        }

        void CreateDataList(TaskDungeonWipe.Result result)
        {
            if (result == null || result.dungeonOverAwardLists == null)
            {
                StopCleanout();
                return;
            }
            if (result.costList == null || result.costList.Count != result.dungeonOverAwardLists.Count || result.costList.Count != result.count)
            {
                LogMan.Error("副本扫荡返回的数据格式不正确");
                StopCleanout();
                return;
            }
            List<CleanoutData> displayList = new List<CleanoutData>();
            for (int i = 0; i < result.count; ++i)
            {
                var data = CreateCleanoutData(result.costList[i], result.dungeonOverAwardLists[i], false);
                displayList.Add(data);
            }
            ProcessCleanoutData(displayList);
        }

        /// <summary>
        /// A positive target takes precedence over item type: target 30 with 18 held shows 12 still
        /// needed. Otherwise equipment fragments show held over compose count, hero fragments
        /// depend on the owned hero's star state, and other items show the held count. An unknown
        /// item gives an empty string.
        /// </summary>
        public string GetMainDropLocale()
        {
            ConfItem excelItem = Config.Get<ConfItem>(MainDropId, false);
            if (excelItem != null)
            {
                if (tartgetDropCount > 0) //如果有目标掉落数
                {
                    if (MainDropCount >= tartgetDropCount)
                    {
                        return Locale.L("ui.dungeon.cleanout.maindrop.item.enough", excelItem.NameWithColor, MainDropCount);
                    }
                    else
                    {
                        return Locale.L("ui.dungeon.cleanout.maindrop.item.notenough", excelItem.NameWithColor, MainDropCount, (tartgetDropCount - MainDropCount));
                    }
                }
                if (excelItem.type == ConfItem.Type.ITEM_TYPE_EQUIP_MATERIAL)
                {
                    var equipFragment = (ConfItemEquipmentFragment)excelItem;
                    return "{0}:{1}/{2}".F(equipFragment.NameWithColor, MainDropCount, equipFragment.compose_need_count);
                }
                else if (excelItem.type == ConfItem.Type.ITEM_TYPE_HERO_MATERIAL)
                {
                    var heroFragment = (ConfItemHeroFragment)excelItem;
                    if (hero == null)
                    {
                        return Locale.L("ui.dungeon.cleanout.maindrop.hero.none", heroFragment.NameWithColor, MainDropCount, heroFragment.req_fragment_count_to_convert);
                    }
                    // With a next star, the cost in the current star entry that matches this
                    // fragment is shown; if none matches, the text is empty.
                    var next = hero.NextConfHeroStar;
                    if (next != null)
                    {
                        var cur = hero.ConfHeroStar;
                        foreach (var cost in cur.costs)
                        {
                            if (cost.cost_id == heroFragment.id)
                            {
                                return Locale.L("ui.dungeon.cleanout.maindrop.hero.starup", heroFragment.NameWithColor, MainDropCount, cost.cost_count);
                            }
                        }
                        return string.Empty;
                    }
                    else
                    {
                        return Locale.L("ui.dungeon.cleanout.maindrop.hero.starfull", heroFragment.NameWithColor, MainDropCount);
                    }
                }
                else
                {
                    return Locale.L("ui.dungeon.cleanout.maindrop.item.standard", excelItem.NameWithColor, MainDropCount);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Picks the first owned hero whose config id matches the fragment's hero_id, or null when
        /// the main drop is not a hero fragment or no such hero is owned; the using block disposes
        /// the temporary list.
        /// </summary>
        private void CalHero()
        {
            hero = null;
            var fragment = Config.Get<ConfItem>(MainDropId, false);
            if (fragment == null || fragment.type != ConfItem.Type.ITEM_TYPE_HERO_MATERIAL) return;
            var heroFragment = (ConfItemHeroFragment)fragment;
            using (TempList<DataHero> tempList = Bean<HeroMan>.Instance.GetHeroesByCfgId(heroFragment.hero_id))
            {
                if (tempList != null && tempList.Count > 0) hero = tempList[0];
            }
        }
    }
}
