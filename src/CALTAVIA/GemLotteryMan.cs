/*
 * Tracks whether the player's next single gem draw is free, half price, paid by ticket or full
 * price, and sends single and ten-draw requests to the server. The free-draw due times and the
 * half-price flag come from the login role data and are replaced by accepted draw replies, so the
 * single-draw mode and price are computed from that cached state. A draw reply updates counters
 * and objectives, applies the item changes, picks out a bonus and raises OnGemLotteryRet with the
 * outcome. Config loads decide whether the ignore-summon-coin-buy setter is exposed, and
 * GetGemLotteryData groups the displayable gems by quality for a pool view.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA {

public class GemLotteryMan : Bean<GemLotteryMan>
{
    /// <summary>
    /// The byte value is sent to the server as the draw mode, and the reply handler counts any mode
    /// below X10 as one draw, so the member order matters.
    /// </summary>
    public enum LotteryMode : byte { X1Free = 0, X1Half = 1, X1 = 2, X10 = 3, X1Ticket = 4, X10Ticket = 5 };

    /// <summary>
    /// Holds ApplyIgnoreSummonCoinBuy only while the loaded config enables the toggle and is null
    /// otherwise, so callers test it before invoking.
    /// </summary>
    public Action<bool> applyIgnoreSummonCoinBuy;
    public FFAction <GemLotteryRetState> OnGemLotteryRet;
    public bool skipAllAnimation = false;

    /// <summary>
    /// Last value computed by CostOnce; it is rewritten on every read.
    /// </summary>
    private int costOnce = 0;
    /// <summary>
    /// One due time per free-draw slot, in the order the server map enumerates its values; null
    /// until login data or a draw reply arrives.
    /// </summary>
    private long[] nextFreeLotteryOnceDateTime = null;
    private bool halfFreeLotteryUsed = false;
    NetworkMan net;
    /// <summary>
    /// Hooks login and config load; the login handler has to run before GetCurrentOnceLotteryMode,
    /// which needs the due-time array to be filled.
    /// </summary>
    public override void OnInit() {
        net = Bean<NetworkMan>.Instance;
        Bean<UserMan>.Instance.OnRoleBasicLoginSuccess = Bean<UserMan>.Instance.OnRoleBasicLoginSuccess
                                                       + OnRoleBasicLoginSuccess;
        Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
    }

    public bool IsTenth(LotteryMode mode) {
        return LotteryMode.X10 == mode || LotteryMode.X10Ticket == mode;
    }

    /// <summary>
    /// Priority is free, then ticket, then half price, then full price: a ticket is chosen only
    /// when no slot is due, and half price only when the player holds no ticket.
    /// </summary>
    public LotteryMode GetCurrentOnceLotteryMode() {
        long now = Bean<TimeMan>.Instance.Now;
        
        int ticketNum = GetLotteryTicketNum();

        // A slot counts as free once the current time is past its stored time; one such slot is
        // enough.
        for (int i = 0; i < nextFreeLotteryOnceDateTime.Length; i++) {
            if (now > nextFreeLotteryOnceDateTime[i]) {
                return LotteryMode.X1Free;
            }
        }

        if (0 < ticketNum) return LotteryMode.X1Ticket;

        if (!halfFreeLotteryUsed) {
            return LotteryMode.X1Half;
        }
        return LotteryMode.X1;
    }

    /// <summary>
    /// Also true when the role's FreeLotteryCountWithoutClean is zero, whatever the slot times say.
    /// </summary>
    public bool HasFreeLottery() {
        return LotteryMode.X1Free == GetCurrentOnceLotteryMode () 
            || 0 == Bean<RoleMan>.Instance.FreeLotteryCountWithoutClean;
    }

    public int CostOnce {
        get {
            LotteryMode mode = GetCurrentOnceLotteryMode();
            // Free and ticket modes leave the cost at 0.
            costOnce = 0;
            if (mode == LotteryMode.X1Half) {
                // Integer division, so a config cost of 99 gives 49.
                costOnce = Config.gemlotteryconst.once.cost_count / 2;
            } else if (mode == LotteryMode.X1) {
                costOnce = Config.gemlotteryconst.once.cost_count;
            }
            return costOnce;
        }
    }

    public int CostTenth {
        get {
            return Config.gemlotteryconst.tenth.cost_count;
        }
    }
    
    /// <summary>
    /// Returns 0 when nothing is loaded or any slot is already due, otherwise the shortest wait;
    /// for slots due at now+30 and now+10 it returns 10. An empty array gives long.MaxValue.
    /// </summary>
    public long GetFreeCountdown() {
        if (nextFreeLotteryOnceDateTime == null) {
            return 0;
        }

        long now = Bean<TimeMan>.Instance.Now;
        long smallest = long.MaxValue;
        for (int i = 0; i < nextFreeLotteryOnceDateTime.Length; ++i) {
            if (now >= nextFreeLotteryOnceDateTime[i]) {
                smallest = 0;
                break;
            }
            long tmp = nextFreeLotteryOnceDateTime[i] - now;
            if (tmp < smallest)
                smallest = tmp;
        }
        return smallest;
    }

    /// <summary>
    /// Set at commit and read back in the reply handler; a second commit before the first reply
    /// overwrites it.
    /// </summary>
    bool innerCommit = false;
    public void CommitGemLotteryOnce(bool inner = false) {
        LotteryMode mode = GetCurrentOnceLotteryMode();
        // A ticket draw is sent as the plain X1 mode.
        if (LotteryMode.X1Ticket == mode) mode = LotteryMode.X1;
        TaskGemLottery task = new TaskGemLottery((byte)mode);
        innerCommit = inner;
        task.OnFinish(OnTaskGemLottery_Re);
        net.SyncCommit(task);
    }

    public void CommitGemLotteryTenth(bool inner = false) {
        // The ten-draw always sends X10, never X10Ticket.
        TaskGemLottery task = new TaskGemLottery((byte)LotteryMode.X10);
        innerCommit = inner;
        task.OnFinish(OnTaskGemLottery_Re);
        net.SyncCommit(task);
    }

    public int GetLotteryTicketNum() {
        int ticket_conf_id = Config.gemlotteryconst.lottery_ticket_id;
        return Bean<ItemMan>.Instance.GetItemCountByID(ticket_conf_id);
    }

    public ConfItem GetLotteryTicketConf() {
        int ticket_conf_id = Config.gemlotteryconst.lottery_ticket_id;
        return Bean<ItemMan>.Instance.GetConfItemById(ticket_conf_id);
    }

    /// <summary>
    /// Moves one gem from pool nextlib into position nextCount (1-based) of a ten-item result: the
    /// first item whose id is a gem of that pool is swapped into index nextCount - 1. With
    /// nextCount 10 and the first pool gem at index 3, items 3 and 9 trade places. Results of any
    /// other length are left alone.
    /// </summary>
    public void SortTenthLottery(DataItem[] items, int nextlib, int nextCount) {
        if (10 == items.Length){//除了单次购买，十次购买必定有一个特殊的宝石
            using (TempList<ConfGemLottery> confs = TempList<ConfGemLottery>.Alloc()) {
                confs.Clear();
                foreach (var item in Config.ReadFullDict<ConfGemLottery>().Values)
                    if (item != null)
                        if (item.lottery_bag_id == nextlib)
                            confs.Add (item);
                confs.TrimExcess();
                
                for (int j = 0; j < 10; ++j){
                    if (confs.Exists(o => o.gem_id == items[j].id)) {
                        DataItem tmp = items[nextCount - 1];
                        items[nextCount - 1] = items[j];
                        items[j] = tmp;
                        break;
                    }
                }

                // If no item matched, the target slot keeps a non-pool item and only an error is
                // logged.
                if (!confs.Exists(o => o.gem_id == items[nextCount - 1].id))
                    LogMan.Error("GUIGemLottery spGem doesn't exists!!!!@李明");
            }
        } 
    }

    /// <summary>
    /// Returns 1 when a ticket is held or a free draw is available, else 0.
    /// </summary>
    public int NumOfNewIndicator() {
        if (0 < GetLotteryTicketNum()) return 1;
        else if (HasFreeLottery()) return 1;
        return 0;
    }

    void OnTaskGemLottery_Re(NetworkTask t){
        var task = t as TaskGemLottery;
        // A rejected task, a task of another type or a missing result falls through to raise a
        // default GemLotteryRetState.
        if (task != null && task.IsAccpeted) {
            var taskRes = task.GetResult() as TaskGemLottery.Result;
            if (taskRes != null) {
                // Refreshes the free-draw times and half-price flag before any listener reads
                // prices.
                ToNextFreeLotteryTime(taskRes.lastFreeLotteryTimeMap);
                halfFreeLotteryUsed = taskRes.isHalfPriceLotteryUsed;

                // Modes below X10 add 1, the others add 10.
                Bean<RoleMan>.Instance.AddGemLotteryWholeCount(((LotteryMode)taskRes.mode < LotteryMode.X10) ? 1 : 10);
                // 全局有子类型,不能简单当做任务计数添加
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(
                        ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_GEM_LOTTERY, 0, 
                        ((LotteryMode)taskRes.mode < LotteryMode.X10) ? 1 : 10);
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(taskRes.result);
                // Tracking starts after the main result is applied and stops after the
                // harmoniousResult sync, so the bonus taken is the first one GetChangedBonuses
                // reports for that span, or null if none.
                Bean<TrackerMan>.Instance.StartTrack();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(taskRes.harmoniousResult);
                var bonuList = Bean<TrackerMan>.Instance.GetChangedBonuses();
                ConfBonus bonus = (null != bonuList && 0 != bonuList.Count) ? bonuList[0] : null;
                Bean<TrackerMan>.Instance.StopTrack();
            
                Bean<TaskMan>.Instance.PostObjectiveConditionMessage(
                        ObjectiveConditionUniqueMessage.New(
                        ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_LOTTERY, true));
                        
            
                // Each bag overwrites items, so only the changed items of the last bag reach the
                // listener; with no bags it stays null.
                DataItem[] items = null;
                for(int i = 0; i < taskRes.result.bags.Count; i++) {
                    items = NetDataUtil.ToChangedDataItems(taskRes.result.bags[i].gItems);
                }

                if (null != OnGemLotteryRet) {
                    OnGemLotteryRet(
                            new GemLotteryRetState () {
                                isAccept = true,
                                isTenth = IsTenth ((LotteryMode)taskRes.mode),
                                bonus = bonus,
                                items = items,
                                innerCommit = innerCommit
                            }
                        );
                }
                return;
            }
        }
        // Failure path: listeners get a state with every field at its default, so isAccept is
        // false.
        if (null != OnGemLotteryRet) {
            OnGemLotteryRet(new GemLotteryRetState());
        }
    }

    /// <summary>
    /// Seeds the free-draw times and the half-price flag from the login role data.
    /// </summary>
    void OnRoleBasicLoginSuccess(NetRoleData data) {
        ToNextFreeLotteryTime(data.role.lastFreeLotteryTimeMap);
        halfFreeLotteryUsed = data.role.is_half_price_gem_lottery_used;
    }

    //用户登录和免费抽取后进行设置
    private void ToNextFreeLotteryTime(Dictionary<int, long> dict) {
        // Turns the server map of last free-draw times into due times: a 0 entry means due now,
        // any other value t becomes t + free_lottery_elapse. The array is reallocated only when
        // the slot count changes.
        int i = 0;
        if (null == nextFreeLotteryOnceDateTime || nextFreeLotteryOnceDateTime.Length != dict.Count)
            nextFreeLotteryOnceDateTime = new long[dict.Count];

        foreach (long t in dict.Values) {
            if (0 == t) {
                nextFreeLotteryOnceDateTime[i] = Bean<TimeMan>.Instance.Now;
            } else {
                nextFreeLotteryOnceDateTime[i] = t + Config.gemlotteryconst.free_lottery_elapse;
            }
            ++i;
        }
        // While the gem lottery module is locked, the first slot is set to 0, which the mode and
        // countdown checks treat as already due.
        if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GEM_LOTTERY)){
            nextFreeLotteryOnceDateTime[0] = 0;
        }
    }

    /// <summary>
    /// Buckets displayable gems by quality, quality 1 to 7 going to indexes 0 to 6. Only gems whose
    /// bag appears in the probability config and that are marked show_in_lottery are included;
    /// buckets with no gems stay null and the rest are sorted by id.
    /// </summary>
    public List<object>[] GetGemLotteryData() {
        List<object>[] gems = new List<object>[7];
        using (TempList<int> IDs = TempList<int>.Alloc()) {
            foreach (ConfGemLotteryProbability item in Config.ReadFullDict<ConfGemLotteryProbability>().Values) {
                IDs.Add (item.lottery_bag_id);
            }
            foreach (ConfGemLottery item in Config.ReadFullDict<ConfGemLottery>().Values) {
                if (IDs.Contains(item.lottery_bag_id) && item.show_in_lottery) {
                    ConfItemGem gemData = Config.Get<ConfItemGem>(item.gem_id, true);
                    if (null != gemData) {
                        if (null == gems[gemData.quality - 1]) {
                            gems[gemData.quality - 1] = new List<object>();
                        }
                        gems[gemData.quality - 1].Add(gemData);
                    }
                }
            }
        }

        for (int i = 0; i < gems.Length; i++) {
            if (null != gems[i])
                gems[i].Sort(SortConfGemLottery);
        }
        return gems;
    }

    /// <summary>
    /// Orders by id ascending. If either argument is not a ConfItemGem it returns -1.
    /// </summary>
    private int SortConfGemLottery(object l, object r) {
        if(!(l is ConfItemGem) || !(r is ConfItemGem))
            return -1;
        
        var left = l as ConfItemGem;
        var right = r as ConfItemGem;
        if (left.id < right.id) {
            return -1;
        } else if (left.id > right.id) {
            return 1;
        } else {
            return 0;
        }
    }

    /// <summary>
    /// Writes the choice into local settings and saves them at once.
    /// </summary>
    private void ApplyIgnoreSummonCoinBuy(bool value) {
        Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInGemLottery = value;
        Bean<SettingsMan>.Instance.SaveLocal();
    }

    /// <summary>
    /// Runs on every load, so a reload can turn the setter on or off.
    /// </summary>
    private void OnConfigLoadOrReload(bool isFirstLoad) {
        if (Config.currencyconst.showIgnoreBuySummonCoinToggle) {
            applyIgnoreSummonCoinBuy = ApplyIgnoreSummonCoinBuy;
        } else {
            applyIgnoreSummonCoinBuy = null;
        }

    }
}

}
