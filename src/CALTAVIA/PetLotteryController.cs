/*
 * Runs the pet draw: it reads prices, the ticket item and the free-draw interval from the pet
 * lottery constants, builds the single or ten draw task, and turns the server reply into a list of
 * won pets and bonus packs. SubLotteryController picks the single-draw mode from the free-draw
 * times and the half-price flag, which login and each reply refresh here. A reply syncs the cost,
 * then each result under tracking, then the final bonus, counts the draws for role and task
 * progress and raises LotteryMan's event. Preview data lists the pool entries that may be shown,
 * highest show weight first.
 */
using System.Collections.Generic;
using System;

namespace CALTAVIA
{
    public class PetLotteryController : SubLotteryController
    {
        private List<DataItem> rewardPets = new List<DataItem>();

        public override ConfBonus ConfScrunityBonus
        {
            get
            {
                return Config.petlotteryconst.forScrunityBonus;
            }
        }

        public override int LotteryTicketId
        {
            get
            {
                // The ticket counted by GetLotteryTicketNum is the item id configured as the cost
                // of the ten draw.
                return Config.petlotteryconst.cost_tenth_item.cost_id;
            }
        }

        public override int ConfigOne { get { return Config.petlotteryconst.cost_once_currency.cost_count; } }

        public override int CostTenth { get { return Config.petlotteryconst.cost_tenth_currency.cost_count; } }

        public override int FreeElapse { get { return Config.petlotteryconst.free_lottery_elapse; } }

        public override bool IgnoreSummonCoin
        {
            get
            {
                return Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInPetLottery;
            }
        }

        public override ConfCost ConfCostOnce { get { return Config.petlotteryconst.cost_once_currency; } }

        public override ConfCost ConfCostTenth { get { return Config.petlotteryconst.cost_tenth_currency; } }

        protected override ModuleName ControlleModule { get { return ModuleName.MODULE_NAME_PET_LOTTERY; } }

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
                // A ticket single draw is sent as X1; the free and half-price modes keep their own
                // values.
                LotteryMode lotMode = GetCurrentOnceLotteryMode();
                if (LotteryMode.X1Ticket == lotMode) lotMode = LotteryMode.X1;
                return new TaskPetLottery((byte)lotMode);
            }
        }

        protected override NetworkCommitTask CommitTenthTask
        {
            get
            {
                // Mode 3 requests the ten draw, and the reply counts any mode of 3 or more as ten.
                return new TaskPetLottery(3);
            }
        }

        private void ApplyIgnoreSummonCoinBuy(bool value)
        {
            // Writes the pet flag into local settings and saves them; the base hands this setter
            // out through ApplyIgnoreSummonCoinBuyAct.
            Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInPetLottery = value;
            Bean<SettingsMan>.Instance.SaveLocal();
        }

        public override void OnRoleBasicLoginSuccess(NetRoleData data)
        {
            // Seeds the free-draw times from the role's pet map and takes the half-price flag from
            // the role data.
            ToNextFreeLotteryTime(data.role.petLastFreeLotteryTimeMap);
            halfFreeLotteryUsed = data.role.is_half_price_pet_lottery_used;
        }

        public override List<object>[] GetLotteryPreviewData()
        {
            // A single list of ConfPetLottery rows.
            List<object>[] lists = new List<object>[1];
            lists[0] = new List<object>();
            using (TempList<int> shouldPreProb = TempList<int>.Alloc())
            {
                foreach (ConfPetLotteryProbability prob in Config.ReadFullDict<ConfPetLotteryProbability>().Values)
                {
                    // Records the bag id of each probability row so the loop below can test
                    // membership.
                    shouldPreProb.Add(prob.lottery_bag_id);
                }

                // 仅显示在概述中出现的物品
                foreach (ConfPetLottery conf in Config.ReadFullDict<ConfPetLottery>().Values)
                {
                    // 只显示概述中出现的物品
                    if (shouldPreProb.Contains(conf.lottery_bag_id))
                    {
                        if(conf.shouldPreShow) // 并且在概述中显示
                        {
                            // Kept only when the bag appears in a probability row and
                            // shouldPreShow is set.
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
        /// Higher showWeight sorts first, and ties go to the lower id. For example, weights 2 and 8
        /// put the 8 first, and equal weights with ids 9 and 4 put 4 first. The list must hold only
        /// ConfPetLottery rows, since both arguments are cast with as.
        /// </summary>
        private int SortShowEquipment(object lhv, object rhv)
        {
            ConfPetLottery left = lhv as ConfPetLottery;
            ConfPetLottery right = rhv as ConfPetLottery;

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
            TaskPetLottery task = t as TaskPetLottery;
            // Remains not accepted when the task is missing, was not accepted or returned no
            // result, and is still sent to listeners.
            LotteryRetState returnState = new LotteryRetState()
            {
                isAccept = false
            };
            if (task != null && task.IsAccpeted)
            {
                TaskPetLottery.Result result = task.GetResult() as TaskPetLottery.Result;

                if (result != null)
                {
                    ToNextFreeLotteryTime(result.lastFreeLotteryTimeMap);
                    halfFreeLotteryUsed = result.isHalfPriceLotteryUsed;

                    // Modes under 3 add one draw; other modes add ten.
                    Bean<RoleMan>.Instance.AddPetLotteryWholeCount(result.mode < 3 ? 1 : 10);

                    // The field is shared by all replies, so it is cleared before collecting.
                    rewardPets.Clear();

                    // The cost is synced first, and result.bonus only after every result entry.
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.cost);

                    for (int index = 0; index < result.result.Count; ++index)
                    {
                        // Tracking wraps just this entry's sync, so the changed bonuses read below
                        // belong to it.
                        Bean<TrackerMan>.Instance.StartTrack();
                        Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.result[index]);
                        Bean<TrackerMan>.Instance.StopTrack();

                        for (int bagsIndex = 0; bagsIndex < result.result[index].bags.Count; bagsIndex++)
                        {
                            // Each bag's changed items are added in order.
                            rewardPets.AddRange(NetDataUtil.ToChangedDataItems(result.result[index].bags[bagsIndex].gItems));
                        }
                        // 宠物抽奖 返回礼包信息和概率统计信息
                        if (result.result[index].bonuses.Count > 0)
                        {
                            // Bonus packs of this entry are added after its bag items as items
                            // built by ToFakeDataItems.
                            rewardPets.AddRange(NetDataUtil.ToFakeDataItems(result.result[index].bonuses));
                        }

                        List<ConfBonus> changedBonuses =
                            Bean<TrackerMan>.Instance.GetChangedBonuses();
                        if (changedBonuses.Count > 0 && rewardPets.Count > 0)
                        {
                            // If tracking saw a changed bonus, the last collected entry, which is
                            // a bonus pack item when this entry had bonuses, takes the first
                            // bonus's count. For example, a count of 1 with a bonus count of 3
                            // becomes 3.
                            rewardPets[rewardPets.Count - 1].count = changedBonuses[0].bonus_count;
                        }
                    }
                    Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.bonus);

                    Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_PET_LOTTERY, 0, result.mode < 3 ? 1 : 10);//合作任务
                    Bean<TaskMan>.Instance.PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PET_LOTTERY, true));//每日任务

                    // Carries the inner argument given to the commit call.
                    returnState.innerCommit = innerCommit;
                    returnState.isAccept = true;
                    returnState.isTenth = IsTenth((LotteryMode)result.mode);
                    // A new array, so clearing rewardPets later leaves this state's items in
                    // place.
                    returnState.items = rewardPets.ToArray();
                }
            }
            // The event fires for both accepted and rejected draws.
            if (Bean<LotteryMan>.Instance.LotteryEvent != null)
                Bean<LotteryMan>.Instance.LotteryEvent(returnState);
        }

        /// <summary>
        /// Returns the first row in dictionary order whose itemId and count equal the item's, or
        /// null; the item must not be null.
        /// </summary>
        public static ConfPetLottery GetConfPetLotteryByItemId(DataItem item)
        {
            foreach (ConfPetLottery config in Config.ReadFullDict<ConfPetLottery>().Values)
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
