/*
 * Runs the equipment draw: it reads prices, the ticket item and the free-draw interval from the
 * equipment lottery constants, builds the network task for a single or ten draw, and handles the
 * server reply. The base SubLotteryController picks the single-draw mode from the free-draw times
 * and the half-price flag, and both login and each reply refresh them here. A reply syncs the
 * cost, each result and the bonus into the item store, counts the draws for role and task
 * progress, collects the won items into a reused list and raises the lottery event. Preview data
 * lists the pool entries that may be shown, sorted by show weight.
 */
using System.Collections.Generic;
using System;

namespace CALTAVIA
{
    public class EquipmentLotteryController : SubLotteryController
    {
        private List<DataItem> rewardEquipment = new List<DataItem>();

        public override ConfBonus ConfScrunityBonus
        {
            get
            {
                return Config.equipmentlotteryconst.forScrunityBonus;
            }
        }

        public override int LotteryTicketId
        {
            get
            {
                // The ticket id is the item cost id configured for the ten draw;
                // GetLotteryTicketNum counts how many of this item the player holds.
                return Config.equipmentlotteryconst.cost_tenth_item.cost_id;
            }
        }

        public override int ConfigOne { get { return Config.equipmentlotteryconst.cost_once_currency.cost_count; } }

        public override int CostTenth { get { return Config.equipmentlotteryconst.cost_tenth_currency.cost_count; } }

        public override int FreeElapse { get { return Config.equipmentlotteryconst.free_lottery_elapse; } }

        public override bool IgnoreSummonCoin
        {
            get
            {
                return Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInEquipmentLottery;
            }
        }

        public override ConfCost ConfCostOnce { get { return Config.equipmentlotteryconst.cost_once_currency; } }

        public override ConfCost ConfCostTenth { get { return Config.equipmentlotteryconst.cost_tenth_currency; } }

        protected override ModuleName ControlleModule { get { return ModuleName.MODULE_NAME_EQUIPMENT_LOTTERY; } }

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
                // X1Ticket goes to the server as plain X1, so a ticket single draw sends the same
                // mode byte as a paid one, while the free and half-price modes pass through as
                // their own values.
                LotteryMode lotMode = GetCurrentOnceLotteryMode();
                if (LotteryMode.X1Ticket == lotMode) lotMode = LotteryMode.X1;
                return new TaskEquipmentLottery((byte)lotMode);
            }
        }

        protected override NetworkCommitTask CommitTenthTask
        {
            get
            {
                // Mode 3 is the ten draw; the reply handler treats any mode of 3 or more as ten
                // draws.
                return new TaskEquipmentLottery(3);
            }
        }

        private void ApplyIgnoreSummonCoinBuy(bool value)
        {
            // Changes the local settings copy and then saves it; the base exposes this setter
            // through ApplyIgnoreSummonCoinBuyAct.
            Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInEquipmentLottery = value;
            Bean<SettingsMan>.Instance.SaveLocal();
        }

        public override void OnRoleBasicLoginSuccess(NetRoleData data)
        {
            // Login seeds the free-draw times from the role's equipment map and sets the
            // half-price flag, which is the state GetCurrentOnceLotteryMode reads.
            this.ToNextFreeLotteryTime(data.role.equipmentLastFreeLotteryTimeMap);
            halfFreeLotteryUsed = data.role.is_half_price_euipment_lottery_used;
        }

        public override List<object>[] GetLotteryPreviewData()
        {
            // Returns a single list, and it holds ConfEquipmentLottery rows.
            List<object>[] lists = new List<object>[1];
            lists[0] = new List<object>();
            using (TempList<int> shouldPreProb = TempList<int>.Alloc())
            {
                // 取得概率概述中出现的物品
                foreach (ConfEquipmentLotteryProbability prob in Config.ReadFullDict<ConfEquipmentLotteryProbability>().Values)
                {
                    // Collects the bag id of every probability row; duplicates do no harm because
                    // only membership is tested.
                    shouldPreProb.Add(prob.lottery_bag_id);
                }

                // 仅显示在概述中出现的物品
                foreach (ConfEquipmentLottery conf in Config.ReadFullDict<ConfEquipmentLottery>().Values)
                {
                    // 只显示概述中出现的物品
                    if (shouldPreProb.Contains(conf.lottery_bag_id))
                    {
                        if(conf.shouldPreShow) // 并且在概述中显示
                        {
                            // An entry is shown only when its bag appears in some probability row
                            // and its shouldPreShow flag is set.
                            lists[0].Add(conf);
                        }
                    }
                }
            }

            // 根据权重，让权重值高的排在前面
            lists[0].Sort(SortShowEquipment);
            
            return lists;
        }

        /// <summary>
        /// Orders by showWeight from high to low, then by id from low to high. For example, weights
        /// 5 and 3 put the 5 first, and equal weights with ids 2 and 7 put id 2 first. Both
        /// arguments are cast with as, so the list must hold only ConfEquipmentLottery rows.
        /// </summary>
        private int SortShowEquipment(object lhv, object rhv)
        {
            ConfEquipmentLottery left = lhv as ConfEquipmentLottery;
            ConfEquipmentLottery right = rhv as ConfEquipmentLottery;

            if (left.showWeight < right.showWeight)
                return (+1);
            else if (left.showWeight > right.showWeight)
                return (-1);
            else if (left.id < right.id)
                return -1;
            else if (left.id > right.id)
                return 1;
            return 0;
        }

        protected override void OnTaskLottery_Re(NetworkTask t)
        {
            TaskEquipmentLottery task = t as TaskEquipmentLottery;
            // Starts as not accepted and stays so when the task failed, is of another type or gave
            // no result; the event is still raised with it.
            LotteryRetState returnState = new LotteryRetState()
            {
                isAccept = false
            };
            if (task != null && task.IsAccpeted)
            {
                TaskEquipmentLottery.Result result = task.GetResult() as TaskEquipmentLottery.Result;

                if (result != null)
                {
                    ToNextFreeLotteryTime(result.lastFreeLotteryTimeMap);
                    halfFreeLotteryUsed = result.isHalfPriceLotteryUsed;

                    // Modes below 3 are single draws and count as 1; all other modes count as 10.
                    Bean<RoleMan>.Instance.AddEquipmentLotteryWholeCount(result.mode < 3 ? 1 : 10);

                    // The list is reused across replies, so it is emptied before this reply's
                    // items are gathered.
                    rewardEquipment.Clear();

                    // The draw cost is synced before the results, and the extra bonus after all of
                    // them.
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.cost);

                    for (int index = 0; index < result.result.Count; ++index)
                    {
                        // Tracking covers only this result's sync, so GetChangedBonuses below
                        // reports the bonuses changed by this result alone.
                        Bean<TrackerMan>.Instance.StartTrack();
                        Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.result[index]);
                        Bean<TrackerMan>.Instance.StopTrack();

                        for (int bagsIndex = 0; bagsIndex < result.result[index].bags.Count; bagsIndex++)
                        {
                            // Appends, in order, the changed items of every bag in this result.
                            rewardEquipment.AddRange(NetDataUtil.ToChangedDataItems(result.result[index].bags[bagsIndex].gItems));
                        }

                        List<ConfBonus> changedBonuses =
                            Bean<TrackerMan>.Instance.GetChangedBonuses();
                        if (changedBonuses.Count > 0 && rewardEquipment.Count > 0)
                        {
                            // When tracking saw a bonus change, the last item gathered so far
                            // takes the count of the first changed bonus. For example, an item
                            // with count 1 and a bonus count of 5 ends with count 5.
                            rewardEquipment[rewardEquipment.Count - 1].count = changedBonuses[0].bonus_count;
                        }
                    }
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.bonus);

                    Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_EQUIP_LOTTERY, 0, result.mode < 3 ? 1 : 10);//合作任务
                    Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_EQUIP_LOTTERY, true));//每日任务

                    // Copied from the inner argument of the commit call that sent this draw.
                    returnState.innerCommit = innerCommit;
                    returnState.isAccept = true;
                    returnState.isTenth = IsTenth((LotteryMode)result.mode);
                    // ToArray makes a new array, so clearing the list on the next reply does not
                    // empty this state's items.
                    returnState.items = rewardEquipment.ToArray();
                }
            }
            // Listeners on LotteryMan get the state whether or not the draw was accepted.
            if (Bean<LotteryMan>.Instance.LotteryEvent != null)
                Bean<LotteryMan>.Instance.LotteryEvent(returnState);
            
        }

        /// <summary>
        /// Returns the first row, in dictionary order, whose itemId and count both equal the
        /// item's, or null when none matches. The item must not be null.
        /// </summary>
        public static ConfEquipmentLottery GetConfEquipmentLotteryByItemId(DataItem item)
        {
            foreach (ConfEquipmentLottery config in Config.ReadFullDict<ConfEquipmentLottery>().Values)
            {
                if (config.itemId == item.id && config.count == item.count)
                {
                    return config;
                }
            }
            return null;
        }
    }
}
