/*
 * Gates equipment lottery draws, single or ten at a time, behind a cost check before they are
 * committed to a sub-lottery controller. Each entry point builds a ConfCost from the controller's
 * configured cost and decides whether a check is needed. It then commits directly, hands the
 * commit to CostOrConditionCheckTool as a callback, or buys the missing summon coins and commits
 * when that network task finishes. Config.currencyconst.showIgnoreBuySummonCoinToggle decides
 * whether the summon-coin shortcut is offered, and the player's choice comes from the controller
 * or from local settings.
 */
using System;

namespace CALTAVIA.Game
{
    public static class EquipmentLotteryTool
    {
        public static FFAction OnDoOnceLotteryCommit;
        public static FFAction OnDoTenTimesLotteryCommit;

        /// <summary>
        /// Generic single draw where the caller supplies the controller and both commit callbacks:
        /// doCommit for the direct path and doCommitT for the path that finishes after a coin
        /// purchase.
        /// </summary>
        public static void TryLotteryOnce(bool innerCommit, SubLotteryController controller, Action<bool> doCommit, Action<bool, NetworkTask> doCommitT)
        {
            var cost = ConfCost.NewConfCost(controller.ConfCostOnce.cost_type, controller.CostOnce, 0);
            var mode = controller.GetCurrentOnceLotteryMode();
            // Only modes X1Half and X1 get a cost check. Any other mode returned by
            // GetCurrentOnceLotteryMode falls through to an immediate commit.
            switch (mode)
            {
                case LotteryMode.X1Half:
                case LotteryMode.X1:
                    // A false result means the check did not pass or a coin purchase was already
                    // started that will commit through doCommitT, so returning here leaves the
                    // commit to that path.
                    if (!CheckEnoughSummonCoinToggle(innerCommit, controller, cost, doCommit, doCommitT))
                    {
                        return;
                    }

                    break;
            }

            doCommit(innerCommit);
        }
        
        public static void TryLotteryTenth(bool innerCommit, SubLotteryController controller, Action<bool> doCommit, Action<bool, NetworkTask> doCommitT)
        {
            var cost = ConfCost.NewConfCost(controller.ConfCostTenth.cost_type, controller.CostTenth, 0);
            var numLeft = controller.GetLotteryTicketNum();
            // Tickets cover the draw when at least ten remain. With 9 left the cost is checked;
            // with 10 or 12 the draw commits at once.
            if (10 > numLeft)
            {
                if (!CheckEnoughSummonCoinToggle(innerCommit, controller, cost, doCommit, doCommitT))
                {
                    return;
                }
            }
            
            doCommit(innerCommit);
        }

        /// <summary>
        /// Returns true only when the caller should commit now. It returns false both when the cost
        /// check fails and when it has started the summon-coin purchase, whose completion calls
        /// commitT.
        /// </summary>
        private static bool CheckEnoughSummonCoinToggle(bool innerCommit, SubLotteryController controller,
            ConfCost cost, Action<bool> commit, Action<bool, NetworkTask> commitT)
        {
            if (!Config.currencyconst.showIgnoreBuySummonCoinToggle)
            {
                if (!CostOrConditionCheckTool.CheckCostAndCondition(cost,
                        () => commit(innerCommit),
                        false, null))
                {
                    return false;
                }
            }
            else
            {
                // The shortcut applies only when the player chose to ignore buying and the cost is
                // paid in summon coins. Any other currency goes through the ordinary check below.
                if (controller.IgnoreSummonCoin && cost.cost_type == EGoodsType.GOODS_SUMMON_COIN)
                {
                    IgnoreBuySummonCoinAndDoSummon(cost, t => commitT(innerCommit, t));
                    return false;
                }

                if (!CostOrConditionCheckTool.CheckCostAndCondition(cost,
                        () => commit(innerCommit),
                        controller.IgnoreSummonCoin, Bean<GemLotteryMan>.Instance.applyIgnoreSummonCoinBuy))
                {
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Follows the same flow as TryLotteryTenth but is fixed to the equipment controller, reads
        /// the ignore choice from local settings and commits through DoTenTimesCommit.
        /// </summary>
        public static void TryLotteryTenTimes(bool innerCommit)
        {
            var controller = Bean<LotteryMan>.Instance.GetSubController(LotteryMan.LotteryType.Equipment);
            var sameCost = ConfCost.NewConfCost(controller.ConfCostTenth.cost_type, controller.CostTenth, 0);
            var numLeft = controller.GetLotteryTicketNum();
            if (10 > numLeft)
            {
                if (!Config.currencyconst.showIgnoreBuySummonCoinToggle)
                {
                    if (!CostOrConditionCheckTool.CheckCostAndCondition(sameCost,
                        () => DoTenTimesCommit(innerCommit),
                        false, null))
                        return;
                }
                else
                {
                    if (Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInEquipmentLottery
                        && sameCost.cost_type == EGoodsType.GOODS_SUMMON_COIN)
                    {
                        IgnoreBuySummonCoinAndDoSummon(sameCost, t => DoTenTimesCommit(innerCommit));
                        return;
                    }

                    if (!CostOrConditionCheckTool.CheckCostAndCondition(sameCost,
                        () => DoTenTimesCommit(innerCommit),
                        Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInEquipmentLottery,
                        controller.applyIgnoreSummonCoinBuy)) return;
                }
            }

            DoTenTimesCommit(innerCommit);
        }

        /// <summary>
        /// Follows the same flow as the generic TryLotteryOnce for the equipment controller, reads
        /// the ignore choice from local settings and commits through DoOnceCommit.
        /// </summary>
        public static void TryLotteryOnce(bool innerCommit)
        {
            var controller = Bean<LotteryMan>.Instance.GetSubController(LotteryMan.LotteryType.Equipment);
            var sameCost = ConfCost.NewConfCost(controller.ConfCostOnce.cost_type, controller.CostOnce, 0);
            var mode = controller.GetCurrentOnceLotteryMode();
            switch (mode)
            {
                case LotteryMode.X1Half:
                case LotteryMode.X1:
                    if (!Config.currencyconst.showIgnoreBuySummonCoinToggle)
                    {
                        if (!CostOrConditionCheckTool.CheckCostAndCondition(sameCost,
                            () => DoOnceCommit(innerCommit),
                            false, null))
                            return;
                    }
                    else
                    {
                        if (Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInEquipmentLottery
                            && sameCost.cost_type == EGoodsType.GOODS_SUMMON_COIN)
                        {
                            IgnoreBuySummonCoinAndDoSummon(sameCost, t => DoOnceCommit(innerCommit));
                            return;
                        }

                        if (!CostOrConditionCheckTool.CheckCostAndCondition(sameCost,
                            () => DoOnceCommit(innerCommit),
                            Bean<SettingsMan>.Instance.dataSaveLocal.ignoreSummonCoinBuyInEquipmentLottery,
                            Bean<EquipmentLotteryMan>.Instance.applyIgnoreSummonCoinBuy)) return;
                    }

                    break;
            }

            DoOnceCommit(innerCommit);
        }

        private static void DoOnceCommit(bool innerCommit)
        {
            // Checks for room for one item against the equipment lottery command group. The draw
            // is committed only when the package is not full.
            if (!ItemTool.CheckEquipmentPackageIsFull(true, new CmdID[]{CmdID.CmdEquipmentLotteryGroup},1))
            {
                var controller = Bean<LotteryMan>.Instance.GetSubController(LotteryMan.LotteryType.Equipment);
                controller.CommitLotteryOnce(innerCommit);
            }
        }
        
        private static void DoTenTimesCommit(bool innerCommit)
        {
            // The ten-draw needs room for 10 items, matching the number of results it produces.
            if (!ItemTool.CheckEquipmentPackageIsFull(true,new CmdID[]{CmdID.CmdEquipmentLotteryGroup},10))
            {
                var controller = Bean<LotteryMan>.Instance.GetSubController(LotteryMan.LotteryType.Equipment);
                controller.CommitLotteryTenth(innerCommit);
            }
        }

        /// <summary>
        /// Buys just enough summon coins, then runs onFinish with the purchase task, or with null
        /// when nothing had to be bought.
        /// </summary>
        private static void IgnoreBuySummonCoinAndDoSummon(ConfCost cost, Action<NetworkTask> onFinish)
        {
            // Number of summon coins missing. For example, a cost of 10 with 3 held gives 7. Only
            // the shortfall is bought, never the full cost; with no shortfall the draw runs directly.
            long diff = cost.cost_count - Bean<CurrencyMan>.Instance.GetCurrencyCount(EGoodsType.GOODS_SUMMON_COIN);
            if (diff <= 0)
            {
                onFinish(null);
                return;
            }
            ConfShopHideItems shop_good =
                Config.Get<ConfShopHideItems>(Config.currencyconst.summon_coin_hide_shop_id);
            // Looks up the costs of the configured hidden shop item that sells summon coins,
            // priced per single unit.
            var consts = ShopMan.GetShopItemReallllllCosts(shop_good.id, 1);
            // Checks that diff units can be paid for. If not, it returns and onFinish is never
            // run, so no draw happens.
            if (!CostOrConditionCheckTool.CheckCostAndCondition(consts.ToArray(), true, Convert.ToInt32(diff)))
                return;
            var task = Bean<ShopMan>.Instance.BuyShopItemWithoutCommitAndForbidTrackerDisplay((int) shop_good.type, shop_good.id,
                Convert.ToInt32(diff));
            // The callback is attached before SyncCommit so it is in place when the task is
            // submitted.
            task.OnFinish(onFinish);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
    }
}
