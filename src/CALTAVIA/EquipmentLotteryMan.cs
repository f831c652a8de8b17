/*
 * Keeps the client-side state of the equipment lottery: one next-free-draw timestamp per slot,
 * plus whether the half-price single draw is used. This state is filled at login and refreshed
 * from every accepted lottery response. GetCurrentOnceLotteryMode uses it to pick the single-draw
 * mode, and CostOnce, HasFreeLottery and CommitEquipmentLotteryOnce all rely on that choice. Both
 * commit methods send a TaskEquipmentLottery to one shared completion handler. The handler applies
 * cost, results and bonus through ItemMan, gathers the reward items into a reused list, updates
 * counters and objectives, then raises OnEquipmentLotteryRet. The class also builds a sorted
 * preview list and sets or clears a settings callback on each config load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CALTAVIA
{
    public partial class EquipmentLotteryMan : Bean<EquipmentLotteryMan>
    {
        /// <summary>
        /// 扭蛋结果
        /// </summary>
        /// <value>(是否成功, 蛋, 是否弹解锁面板, 是否10次抽取的结果).</value>
        public FFAction<bool, List<DataItem>, bool, bool> OnEquipmentLotteryRet;

        //每1次抽蛋免费倒计时--------------------
        long[] nextFreeLotteryOnceDateTime;
        /// <summary>
        /// Mirrors the server flag and is set at login and after each accepted response. While it
        /// is false and no ticket is held, the single draw is half price.
        /// </summary>
        bool halfFreeLotteryUsed;


        /// <summary>
        /// Until login fires, nextFreeLotteryOnceDateTime stays null, so GetCurrentOnceLotteryMode
        /// reports plain X1 and GetFreeCountdown reports 0.
        /// </summary>
        public override void OnInit()
        {
            UserMan man = Bean<UserMan>.Instance;
            man.OnRoleBasicLoginSuccess += OnRoleBasicLoginSuccess;
            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
        }

        private void OnRoleBasicLoginSuccess(NetRoleData data)
        {
            ToNextFreeLotteryTime(data.role.equipmentLastFreeLotteryTimeMap);
            this.halfFreeLotteryUsed = data.role.is_half_price_euipment_lottery_used;
        }
        
        public ConfEquipmentLotteryConst ConfConst => Config.equipmentlotteryconst;
        /// <summary>
        /// 扭蛋券id
        /// </summary>
        public int LotteryTicketId => Config.equipmentlotteryconst.cost_tenth_item.cost_id;
        
        /// <summary>
        /// 得到当前1次扭蛋消耗的货币(加判断免费情况）
        /// </summary>
        int costOnce = 0;
        /// <summary>
        /// Recomputed on every read, and free and ticket modes cost 0. Integer division rounds
        /// down: a cost_count of 151 in X1Half gives 75.
        /// </summary>
        public int CostOnce
        {
            get
            {
                LotteryMode mode = GetCurrentOnceLotteryMode();
                costOnce = 0;
                if (mode == LotteryMode.X1Half)
                {
                    costOnce = Config.equipmentlotteryconst.cost_once_currency.cost_count / 2;
                }
                else if (mode == LotteryMode.X1)
                {
                    costOnce = Config.equipmentlotteryconst.cost_once_currency.cost_count;
                }
                return costOnce;
            }
        }

        public int CostTenth => Config.equipmentlotteryconst.cost_tenth_currency.cost_count;

        /// <summary>
        /// Linear scan that must match both itemId and count, so the same item at another count
        /// finds a different entry. Returns null when nothing matches.
        /// </summary>
        public ConfEquipmentLottery GetConfEquipmentLotteryByItemId(DataItem item)
        {
            foreach (var e in Config.ReadFullDict<ConfEquipmentLottery>().Values)
            {
                if (e.itemId == item.id && e.count == item.count)
                {
                    return e;
                }
            }
            return null;
        }

        /// <summary>
        /// 当前单次抽奖模式
        /// </summary>
        /// <returns>The current lottery mode.</returns>
        public LotteryMode GetCurrentOnceLotteryMode()
        {
            // Checks in priority order: a free slot, then a held ticket, then the unused half
            // price, then full price. Example: with slots [now-1, now+500] the first slot is past,
            // so X1Free is returned without checking tickets.
            long now = Bean<TimeMan>.Instance.Now;
            if (nextFreeLotteryOnceDateTime == null)
            {
                return LotteryMode.X1; //方案300（如果10连抽的标签还没准备，就先显示原价的标签）
            }

            for (int i = 0; i < nextFreeLotteryOnceDateTime.Length; i++)
            {
                // Strictly greater, while GetFreeCountdown uses >=. At exactly equal times the
                // countdown already reads 0 but the mode is not yet free.
                if (now > nextFreeLotteryOnceDateTime[i])
                {
                    return LotteryMode.X1Free;
                }
            }
            int ticketNum = GetLotteryTicketNum();
            if (0 < ticketNum)
            {
                return LotteryMode.X1Ticket;
            }
            else if (!this.halfFreeLotteryUsed)
            {
                return LotteryMode.X1Half;
            }

            return LotteryMode.X1;
        }

        /// <summary>
        /// 到达下一次免费扭蛋时间戳
        /// </summary>
        private void ToNextFreeLotteryTime(Dictionary<int, long> dict)
        {
            // Turns each server last-free time into a next-free time by adding
            // free_lottery_elapse. Example: 1000 plus an elapse of 86400 gives 87400. The array is
            // reallocated only when the slot count changes, and slot order follows the
            // dictionary's enumeration order.
            int i = 0;
            if (nextFreeLotteryOnceDateTime == null || !(nextFreeLotteryOnceDateTime.Length==dict.Count)) nextFreeLotteryOnceDateTime = new long[dict.Count];
            foreach (var t in dict.Values)
            {
                // Zero means the slot was never used, so it becomes free as soon as the clock
                // moves past the stored now.
                if (t == 0)
                {
                    nextFreeLotteryOnceDateTime[i] = Bean<TimeMan>.Instance.Now;
                }
                else
                {
                    nextFreeLotteryOnceDateTime[i] = t + Config.equipmentlotteryconst.free_lottery_elapse;
                }
                i++;
            }
            // While the module is locked, slot 0 is forced to 0 so it reads as free. This relies
            // on the map holding at least one slot.
            if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_EQUIPMENT_LOTTERY))
            {
                //第一次免费这么写为了显示100%，但是是否可用要看解锁了没有
                nextFreeLotteryOnceDateTime[0] = 0;
            }
        }
        /// <summary>
        /// 抽蛋一抽 
        /// </summary>
        /// <param name="inner">解析后是否继续10抽.</param>
        public void CommitEquipmentLotteryOnce(bool inner = false)
        {
            // The mode is fixed at commit time, and ticket mode is sent to the server as X1.
            LotteryMode mode = GetCurrentOnceLotteryMode();
            if (LotteryMode.X1Ticket == mode) mode = LotteryMode.X1;
            TaskEquipmentLottery task = new TaskEquipmentLottery((byte)mode);
            // Stored on the instance and read back by the response handler, so only the most
            // recent commit's flag is kept.
            innerCommit = inner;
            task.OnFinish(OnTaskEquipmentLottery_Re);
            Bean<NetworkMan>.Instance.SyncCommit(task);

        }

        public void CommitEquipmentLotteryTenth(bool inner = false)
        {
            // The ten-draw always sends X10; X10Ticket is never chosen here.
            TaskEquipmentLottery task = new TaskEquipmentLottery((byte)LotteryMode.X10);
            innerCommit = inner;
            task.OnFinish(OnTaskEquipmentLottery_Re);
            Bean<NetworkMan>.Instance.SyncCommit(task);

        }
        bool innerCommit = false;

        /// <summary>
        /// Reused across responses and handed to event listeners. The next accepted response clears
        /// and refills this same list.
        /// </summary>
        List<DataItem> rewardEquipment = new List<DataItem>();
        private void OnTaskEquipmentLottery_Re(NetworkTask t)
        {
            TaskEquipmentLottery task = t as TaskEquipmentLottery;
            // Rejected tasks or missing results raise no event, so listeners only ever receive
            // true.
            if (task != null && task.IsAccpeted)
            {
                TaskEquipmentLottery.Result ld = task.GetResult() as TaskEquipmentLottery.Result;
                if (ld != null)
                {
                    ToNextFreeLotteryTime(ld.lastFreeLotteryTimeMap);
                    halfFreeLotteryUsed = ld.isHalfPriceLotteryUsed;
                    // Modes below 3 (X1Free, X1Half, X1) count as one draw, and the rest count as
                    // ten.
                    Bean<RoleMan>.Instance.AddEquipmentLotteryWholeCount(ld.mode < 3 ? 1 : 10);
                    rewardEquipment.Clear();
                    // The cost is applied once, before any result.
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(ld.cost);
                    for (int i = 0; i < ld.result.Count; i++)
                    {
                        //为了把每个扭蛋的装备放一起再遍历出来，给插入了一个清理记录的步骤，见下
                        Bean<TrackerMan>.Instance.StartTrack();
                        // Bracketing each result with Start/StopTrack makes GetChangedBonuses
                        // reflect only that result.
                        Bean<ItemMan>.Instance.SynGCostOrBonusResultData(ld.result[i]);
                        Bean<TrackerMan>.Instance.StopTrack();
                        for (int j = 0; j < ld.result[i].bags.Count; j++)
                        {
                            //解析出装备数据
                            rewardEquipment.AddRange(NetDataUtil.ToChangedDataItems(ld.result[i].bags[j].gItems));
                        }
                        //如果有概率系数
                        var list = Bean<TrackerMan>.Instance.GetChangedBonuses();
                        // When the tracker reports a bonus, the count of the last item collected
                        // so far is overwritten with the first bonus's bonus_count.
                        if (list.Count > 0 && rewardEquipment.Count > 0)
                        {
                            rewardEquipment[rewardEquipment.Count - 1].count = list[0].bonus_count;
                        }
                    }
                    // The extra bonus is applied after all results, and its items are not added to
                    // rewardEquipment.
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(ld.bonus);

                    // Local objective progress uses the same one-or-ten rule, while the global
                    // message is posted once per response.
                    Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_EQUIP_LOTTERY, 0, ld.mode<3? 1: 10);
                    Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_LOTTERY, true));

                    if (OnEquipmentLotteryRet != null) OnEquipmentLotteryRet(true, rewardEquipment, innerCommit, IsTenthLottery((LotteryMode)ld.mode));

                }
            }
        }
        /// <summary>
        /// 当前玩家拥有几张扭蛋券
        /// </summary>
        /// <returns></returns>
        public int GetLotteryTicketNum()
        {
            // The ticket id comes from the cost_tenth_item config, so the single-draw ticket check
            // counts that same item.
            return Bean<ItemMan>.Instance.GetItemCountByID(LotteryTicketId);
        }

        public ConfItem GetLotteryTicketConf()
        {
            return Bean<ItemMan>.Instance.GetConfItemById(LotteryTicketId);
        }


        /// <summary>
        /// Returns 0 when there is no data or any slot is ready; otherwise it returns the smallest
        /// remaining time. Example: now=100 with slots [160,130] gives 30. An empty slot array
        /// returns long.MaxValue.
        /// </summary>
        public long GetFreeCountdown()
        {
            if (nextFreeLotteryOnceDateTime == null)
            {
                return 0;
            }
            long now = Bean<TimeMan>.Instance.Now;
            long countdown = long.MaxValue;
            for (int i=0; i< nextFreeLotteryOnceDateTime.Length; i++)
            {
                if (now >= nextFreeLotteryOnceDateTime[i])
                {
                    countdown = 0;
                    break;
                }
                long d = nextFreeLotteryOnceDateTime[i] - now;
                if (d < countdown) countdown = d;
            }
            return countdown;
        }
        /// <summary>
        /// 有任意一个免费就行
        /// </summary>
        /// <returns><c>true</c>, if free lottery was hased, <c>false</c> otherwise.</returns>
        public bool HasFreeLottery()
        {
            return GetCurrentOnceLotteryMode() == LotteryMode.X1Free;
        }

        /// <summary>
        /// 返回扭蛋机预览数据.ret[0]=内容物list
        /// </summary>
        /// <returns>The equipment lottery data.</returns>
        public List<object>[] GetEquipmentLotteryData()
        {
            // A one-element array of lists in which only index 0 is filled.
            List<object>[] ret = new List<object>[1];
            ret[0] = new List<object>();
            using (TempList<int> tmp = TempList<int>.Alloc())
            {
                // Collects the bag ids referenced by the probability config. An entry is previewed
                // only if its bag appears here and shouldPreShow is set.
                foreach (var v in Config.ReadFullDict<ConfEquipmentLotteryProbability>().Values)
                {
                    tmp.Add(v.lottery_bag_id);
                }
                foreach (var v in Config.ReadFullDict<ConfEquipmentLottery>().Values)
                {
                    if (tmp.Contains(v.lottery_bag_id) && v.shouldPreShow)
                    {
                        ret[0].Add(v);
                    }
                }
            }
            ret[0].Sort(SortShowEquipment);
            return ret;
        }

        /// <summary>
        /// Sorts by descending showWeight, then ascending id. Example: weights 5 and 3 put 5 first;
        /// two weights of 5 with ids 2 and 7 put 2 first. Both arguments are assumed to be
        /// ConfEquipmentLottery.
        /// </summary>
        private int SortShowEquipment(object lhv, object rhv)
        {
            ConfEquipmentLottery lh = lhv as ConfEquipmentLottery;
            ConfEquipmentLottery rh = rhv as ConfEquipmentLottery;
            if (lh.showWeight < rh.showWeight)
                return 1;
            else if (lh.showWeight > rh.showWeight)
                return -1;
            else if (lh.id < rh.id)
                return -1;
            else if (lh.id > rh.id)
                return 1;
            else
                return 0;
        }

        /// <summary>
        /// Reassigned on every config load, and null whenever showIgnoreBuySummonCoinToggle is off.
        /// </summary>
        public System.Action<bool> applyIgnoreSummonCoinBuy;
        private void ApplyIgnoreSummonCoinBuy(bool value)
        {
            // Writes the local setting and saves it right away.
            Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInEquipmentLottery = value;
            Bean<SettingsMan>.Instance.SaveLocal();
        }

        [HideInInspector]
        public bool skipAllAnimation = false;

        private void OnConfigLoadOrReload(bool isFirstLoad)
        {
            if (Config.currencyconst.showIgnoreBuySummonCoinToggle)
            {
                applyIgnoreSummonCoinBuy = ApplyIgnoreSummonCoinBuy;
            }
            else
            {
                applyIgnoreSummonCoinBuy = null;
            }
        }

        private bool IsTenthLottery(LotteryMode mode)
        {
            // Only the two ten-draw modes count as a ten-draw for the event's last argument.
            return mode == LotteryMode.X10 || mode == LotteryMode.X10Ticket;
        }

        /// <summary>
        /// The byte values are sent in the task and compared numerically in the handler. In
        /// declared order, X1Free=0 through X10Ticket=5, so reordering changes the one-or-ten
        /// counting.
        /// </summary>
        public enum LotteryMode : byte
        {
            X1Free,
            X1Half,
            X1,
            X10,
            X1Ticket,
            X10Ticket
        }
    }


}
