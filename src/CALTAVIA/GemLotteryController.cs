/*
 * Runs the gem draw: it reads the ticket id, the single and ten costs and the free-draw interval
 * from the gem lottery constants, builds the network task for each draw size and handles the
 * server reply. The base SubLotteryController picks the single-draw mode from the free-draw times
 * and the half-price flag, which login and each reply refresh here. A reply syncs the main result,
 * then syncs a second result while tracking bonus changes to pick one bonus, counts the draws for
 * role and task progress and raises the lottery event. Preview data groups the gems that may be
 * shown by quality, and SortTenthLottery moves one gem of a given pool into a chosen slot of a
 * ten-item result.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;

namespace CALTAVIA
{

    public class GemLotteryRetState
    {
        public bool isAccept;
        public bool innerCommit;
        public bool isTenth;
        public DataItem[] items;
        public ConfBonus bonus;
    }


    public class GemLotteryController : SubLotteryController
    {
        public override int LotteryTicketId
        {
            get
            {
                return Config.gemlotteryconst.lottery_ticket_id;
            }
        }

        public override int ConfigOne
        {
            get
            {
                // Both counts are read through ConfCostOnce and ConfCostTenth, so each price
                // always matches the ConfCost row it comes from.
                return this.ConfCostOnce.cost_count;
            }
        }

        public override int CostTenth
        {
            get
            {
                return this.ConfCostTenth.cost_count;
            }
        }

        public override int FreeElapse
        {
            get
            {
                return Config.gemlotteryconst.free_lottery_elapse;
            }
        }

        public override bool IgnoreSummonCoin
        {
            get
            {
                return Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInGemLottery;
            }
        }

        public override ConfCost ConfCostOnce
        {
            get
            {
                return Config.gemlotteryconst.once;
            }
        }

        public override ConfCost ConfCostTenth
        {
            get
            {
                return Config.gemlotteryconst.tenth;
            }
        }

        protected override ModuleName ControlleModule
        {
            get
            {
                return ModuleName.MODULE_NAME_GEM_LOTTERY;
            }
        }

        public override Action<bool> ApplyIgnoreSummonCoinBuyAct
        {
            get
            {
                return ApplyIgnoreSummonCoinBuy;
            }
        }

        protected override NetworkCommitTask CommitOnceTask
        {
            get
            {
                // X1Ticket goes to the server as X1; the other single modes pass through
                // unchanged.
                LotteryMode lotMode = GetCurrentOnceLotteryMode();
                if (LotteryMode.X1Ticket == lotMode) lotMode = LotteryMode.X1;
                return new TaskGemLottery((byte)lotMode);
            }
        }

        protected override NetworkCommitTask CommitTenthTask
        {
            get
            {
                // Mode 3 is the ten draw; the reply handler counts any mode of 3 or more as ten
                // draws.
                return new TaskGemLottery(3);
            }
        }

        #region 抽宝石
        private void ApplyIgnoreSummonCoinBuy(bool value)
        {
            // Saves the gem flag in local settings; callers reach it through
            // ApplyIgnoreSummonCoinBuyAct when the config shows the toggle.
            Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInGemLottery = value;
            Bean<SettingsMan>.Instance.SaveLocal();
        }

        public override void OnRoleBasicLoginSuccess(NetRoleData data)
        {
            // The gem times come from the role's lastFreeLotteryTimeMap, while equipment and pet
            // read their own prefixed maps.
            this.ToNextFreeLotteryTime(data.role.lastFreeLotteryTimeMap);
            halfFreeLotteryUsed = data.role.is_half_price_gem_lottery_used;
        }

        //List:0-6白绿蓝紫橙红金
        public override List<object>[] GetLotteryPreviewData()
        {
            // Seven slots, one per gem quality. A slot stays null when no shown gem has that
            // quality, so callers must skip null slots.
            List<object>[] lists = new List<object>[7];
            using (TempList<int> shouldPreProb = TempList<int>.Alloc())
            {
                // 取得概率概述中出现的物品
                foreach (ConfGemLotteryProbability prob in Config.ReadFullDict<ConfGemLotteryProbability>().Values)
                {
                    // Holds the bag ids of all probability rows; only membership is tested.
                    shouldPreProb.Add(prob.lottery_bag_id);
                }

                // 仅显示在概述中出现的物品
                foreach (ConfGemLottery conf in Config.ReadFullDict<ConfGemLottery>().Values)
                {
                    // 只显示概述中出现的物品
                    if (shouldPreProb.Contains(conf.lottery_bag_id))
                    {
                        if(conf.show_in_lottery)  // 并且在概述中显示
                        {
                            // Looks the gem up by gem_id; lottery rows with no matching
                            // ConfItemGem are skipped.
                            ConfItemGem gem = Config.Get<ConfItemGem>(conf.gem_id, true);
                            if (gem != null)
                            {
                                // Quality 1 maps to slot 0 and quality 7 to slot 6; a quality
                                // outside 1 to 7 would index past the array.
                                if(lists[gem.quality - 1] == null)
                                {
                                    lists[gem.quality - 1] = new List<object>();
                                }
                                // The slot stores the gem item row rather than the lottery row, so
                                // a gem named by several shown lottery rows appears once for each
                                // of them.
                                lists[gem.quality - 1].Add(gem);
                            }
                        }
                    }
                }
            }

            for (int j = 0; j < lists.Length; j++)
            {
                // The lists hold ConfItemGem, ordered by id.
                if(lists[j]!=null) lists[j].Sort(new Comparison<object>(SortConfGemLottery));
            }

            return lists;
        }

        /// <summary>
        /// Sorts by id from low to high, so ids 12 and 4 put 4 first. If either argument is not a
        /// ConfItemGem, the left one is reported as smaller.
        /// </summary>
        private int SortConfGemLottery(object l, object r)
        {
            if (!(l is ConfItemGem && r is ConfItemGem))
                return -1;
            ConfItemGem left = l as ConfItemGem;
            ConfItemGem right = r as ConfItemGem;

            if (left.id < right.id)
                return -1;
            else if (left.id > right.id)
                return 1;
            return 0;
        }
        #endregion

        protected override void OnTaskLottery_Re(NetworkTask t)
        {
            TaskGemLottery task = t as TaskGemLottery;
            // Stays not accepted unless an accepted TaskGemLottery returns a result; the event is
            // raised either way.
            LotteryRetState returnState = new LotteryRetState()
            {
                isAccept = false
            };
            if (task != null && task.IsAccpeted)
            {
                TaskGemLottery.Result result = task.GetResult() as TaskGemLottery.Result;

                if (result != null)
                {
                    ToNextFreeLotteryTime(result.lastFreeLotteryTimeMap);
                    halfFreeLotteryUsed = result.isHalfPriceLotteryUsed;

                    // Modes below 3 count as one draw and all others as ten.
                    Bean<RoleMan>.Instance.AddGemLotteryWholeCount(result.mode < 3 ? 1 : 10);

                    Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_GEM_LOTTERY, 0, result.mode < 3 ? 1 : 10);//合作任务

                    // The main result is synced without tracking.
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.result);

                    // Only the sync of harmoniousResult is tracked, so the bonus chosen below
                    // comes from that sync.
                    Bean<TrackerMan>.Instance.StartTrack();
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.harmoniousResult);

                    List<ConfBonus> changedBonuses = Bean<TrackerMan>.Instance.GetChangedBonuses();
                    // Null when tracking reports nothing, otherwise the first changed bonus; it is
                    // read before StopTrack.
                    ConfBonus gemlotteryBonus = (changedBonuses == null || changedBonuses.Count == 0) ? null : changedBonuses[0];
                    Bean<TrackerMan>.Instance.StopTrack();
                    Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_GEM_LOTTERY, true));//每日任务

                    DataItem[] items = null;
                    // Each pass replaces items, so the state carries the changed items of the last
                    // bag, or null when the result has no bags.
                    for (int index = 0; index < result.result.bags.Count; ++index)
                    {
                        items = NetDataUtil.ToChangedDataItems(result.result.bags[index].gItems);
                    }
                    // Of the three controllers shown, only the gem reply fills the bonus field.
                    returnState.bonus = gemlotteryBonus;
                    returnState.innerCommit = innerCommit;
                    returnState.isAccept = true;
                    returnState.isTenth = IsTenth((LotteryMode)result.mode);
                    returnState.items = items;
                }
            }
            // Raised for accepted and rejected draws alike.
            if ((object)Bean<LotteryMan>.Instance.LotteryEvent != null) Bean<LotteryMan>.Instance.LotteryEvent(returnState);
        }
        /// <summary>
        /// 是一个抽十次的数据数据, 且存在新gem
        /// </summary>
        public static void SortTenthLottery(DataItem[] items, int nextlib, int nextCount)
        {
            // Only a ten-item array is touched; any other length returns with no change. nextCount
            // must be between 1 and 10 for the target slot to be valid.
            if (10 == items.Length)
            {
                using (TempList<ConfGemLottery> temp = TempList<ConfGemLottery>.Alloc())
                {
                    temp.Clear();
                    // Gathers every gem lottery row whose bag id equals nextlib.
                    foreach (var item in Config.ReadFullDict<ConfGemLottery>().Values)
                    {
                        if (item != null)
                        {
                            if (item.lottery_bag_id == nextlib)
                                temp.Add(item);
                        }
                    }
                    temp.TrimExcess();
                    int index = 0;
                    for (; index < 10; index++)
                    {
                        // Finds the first item, starting at index 0, whose id is a gem of that
                        // pool, and swaps it into slot nextCount - 1. For example, with nextCount
                        // 10 and a match at index 3, items[3] and items[9] trade places.
                        if (temp.Exists(o => o.gem_id == items[index].id))
                        {
                            DataItem sp = items[nextCount - 1];
                            items[nextCount - 1] = items[index];
                            items[index] = sp;
                            break;
                        }
                    }
                    // Logs an error when the target slot does not end up holding a gem of the
                    // pool, for example when no item matched.
                    if (!temp.Exists(o => o.gem_id == items[nextCount - 1].id))
                        LogMan.Error("GUIGemLottery spGem doesn't exists!!!!@开发者");
                }
            }
        }
    }
}
