/*
 * Wraps a lottery controller with the checks that run before a single or ten-draw commit. Get
 * picks a subclass by the controller's runtime type. TryLotteryOnce and TryLotteryTenth store
 * innerCommit and the success callback in fields, then either commit at once or hand DoCommitOnce
 * or DoCommitTenth to the cost check as its commit action, so those fields must be set before any
 * commit runs. A commit goes to the controller only when the subclass's package-full check returns
 * false. Subclasses also supply the "more draws will get" text, vibration and special-animation
 * flags, and icon click handling, while the base class drives the free-draw countdown label.
 */
namespace CALTAVIA.Game
{
    using System;
    using System.Linq;

    using CALTAVIA.Unity;

    public class CommonLotteryToolInstance
    {        
        /// <summary>
        /// Kept in a field because DoCommitOnce and DoCommitTenth take no parameters and may run
        /// later as a callback.
        /// </summary>
        bool innerCommit;
        /// <summary>
        /// Set by the most recent DoCommit call. It is false when the package check blocked the
        /// draw, and it is left unchanged when the cost check returned false before any commit ran.
        /// </summary>
        public bool commitSuccess = false;
        private SubLotteryController controller;
        private Action successAct;

        /// <summary>
        /// The subclass tests run in order. A controller matching none of them leaves froup null.
        /// </summary>
        public static CommonLotteryToolInstance Get(SubLotteryController controller)
        {
            CommonLotteryToolInstance froup = null;
            if(controller is PetLotteryController)
                froup= new PetLotteryTool();
            else if(controller is EquipmentLotteryController)
                froup= new EquipLotteryTool();
            else if(controller is GemLotteryController)
                froup= new GemLotteryTool();

            froup.controller = controller;

            return froup;
        }


        /// <summary>
        /// The base versions return false, so a subclass that does not override them is never
        /// blocked for lack of package space.
        /// </summary>
        protected virtual bool CheckPackageWillFullAfterOnce()
        {
            return false;
        }

        protected virtual bool CheckPackageWillFullAfterTenth()
        {
            return false;
        }

        public virtual NextWillGetRet LotteryMoreWillGetDesc()
        {
            return new NextWillGetRet();
        }

        public virtual bool ShouldVibrate(CompoundDataItem item)
        {
            return false;
        }

        /// <summary>
        /// True only means the commit was passed to the controller. False means the package would
        /// be full and nothing was sent.
        /// </summary>
        public bool CommitLotteryOnceWhenPackageSlotsEnough()
        {
            if (!CheckPackageWillFullAfterOnce())
            {
                controller.CommitLotteryOnce(innerCommit);
                return true;
            }

            return false;
        }

        public bool CommitLotteryTenthWhenPackageSlotsEnough()
        {
            if (!CheckPackageWillFullAfterTenth())
            {
                controller.CommitLotteryTenth(innerCommit);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs either directly from TryLotteryOnce or as the commit action given to the cost
        /// check. The success action fires only when a commit was actually sent.
        /// </summary>
        private void DoCommitOnce()
        {
            commitSuccess = CommitLotteryOnceWhenPackageSlotsEnough();
            if (commitSuccess && successAct != null)
                successAct();
        }

        private void DoCommitTenth()
        {
            commitSuccess = CommitLotteryTenthWhenPackageSlotsEnough();
            if (commitSuccess && successAct != null)
                successAct();
        }

        public bool TryLotteryOnce(bool innerCommit, Action act = null)
        {
            this.innerCommit = innerCommit;
            successAct = act;
            // The cost type comes from the once-cost config, and the amount comes from the
            // controller's current once cost.
            var cost_once = ConfCost.NewConfCost(controller.ConfCostOnce.cost_type, controller.CostOnce);
            // Only the X1Half and X1 modes pass through the cost check. Any other mode commits at
            // once with no cost check.
            switch (controller.GetCurrentOnceLotteryMode())
            {
                case LotteryMode.X1Half:
                case LotteryMode.X1:
                    // On false the draw is not committed here. DoCommitOnce has been given to the
                    // cost check as its commit action instead.
                    if (!CheckEnoughSummonCoinToggle(cost_once,DoCommitOnce)) return false;
                    break;
            }
            DoCommitOnce();
            return true;
        }

        public bool TryLotteryTenth(bool innerCommit, Action act = null)
        {
            this.innerCommit = innerCommit;
            successAct = act;
            var cost_once = ConfCost.NewConfCost(controller.ConfCostTenth.cost_type, controller.CostTenth);
            int lotteryCount = controller.GetLotteryTicketNum();
            // With fewer than 10 tickets the coin cost is checked. For example, 9 tickets go
            // through the check, while 10 or more commit at once.
            if (10>lotteryCount)
            {
                if (!CheckEnoughSummonCoinToggle(cost_once, DoCommitTenth)) 
                    return false;
            }
            DoCommitTenth();
            return true;
        }

        /// <summary>
        /// Returns true only when the caller should commit now. With the toggle feature off, it
        /// runs a plain cost check with the ignore flag passed as false.
        /// </summary>
        private bool CheckEnoughSummonCoinToggle(ConfCost cost,Action commit)
        {
            if (!Config.currencyconst.showIgnoreBuySummonCoinToggle)
            {
                if (!CostOrConditionCheckTool.CheckCostAndCondition(cost, commit, false))
                    return false;
            }
            else
            {
                // The player chose to skip the buy prompt and the cost is summon coins, so the
                // missing coins are bought and the draw commits in the same path.
                if (controller.IgnoreSummonCoin && cost.cost_type == EGoodsType.GOODS_SUMMON_COIN)
                {
                    IgnoreBuySummonCoinAndDoSummon(cost,commit);
                    // Returns false so the caller does not commit a second time;
                    // IgnoreBuySummonCoinAndDoSummon commits through onFinish.
                    return false;
                }
                // Other cost types, or ignore turned off, reach the cost check with the
                // controller's ignore flag and its apply-buy action.
                if (!CostOrConditionCheckTool.CheckCostAndCondition(cost, commit, controller.IgnoreSummonCoin, controller.ApplyIgnoreSummonCoinBuyAct))
                    return false;
            }

            return true;
        }

        private void IgnoreBuySummonCoinAndDoSummon(ConfCost cost,Action onFinish)
        {
            // Only the missing coin count is bought; when the held coins already cover the cost the
            // draw commits directly.
            long needCoinCount = cost.cost_count - Bean<CurrencyMan>.Instance.GetCurrencyCount(EGoodsType.GOODS_SUMMON_COIN);
            // For example, a cost of 10 with 12 coins held gives -2, and the draw commits. With 3
            // coins held, 7 coins are bought first.
            if (needCoinCount <= 0)
            {
                onFinish();
                return;
            }
            var hideShopItem = Config.Get<ConfShopHideItems>(Config.currencyconst.summon_coin_hide_shop_id);
            // The costs fetched are for one unit of the hidden shop item. The check then receives
            // needCoinCount as the quantity, and on failure nothing is bought or committed.
            var cost_cons = ShopMan.GetShopItemReallllllCosts(hideShopItem.id, 1);
            if (!CostOrConditionCheckTool.CheckCostAndCondition(cost_cons.ToArray(), true, Convert.ToInt32(needCoinCount))) return;
            var task = Bean<ShopMan>.Instance.BuyShopItemWithoutCommitAndForbidTrackerDisplay((int)hideShopItem.type, hideShopItem.id, Convert.ToInt32(needCoinCount));
            // The finish handler is attached before SyncCommit, so the draw commits only after the
            // purchase task finishes.
            task.OnFinish(t => onFinish());
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Shows the label and installs the text customizer only if none of that type is set yet,
        /// then starts counting down the controller's free-draw time.
        /// </summary>
        public void RefreshCountDown(GUICountdownLabel countDown)
        {
            countDown.SetActiveEx(true);
            
            var customizer = countDown.Customizer as LabelCountdownTextCustomizer;
            if (customizer == null)
            {                
                countDown.Customizer = new LabelCountdownTextCustomizer();
            }

            countDown.Begin(controller.GetFreeCountdown());
        }

        /// <summary>
        /// Wraps the remaining-time text in the localized "next free time" string.
        /// </summary>
        class LabelCountdownTextCustomizer : GUICountdownLabel.PostCustomizer
        {
            public override string Customize(string remainingTimeText, TimeSpan remaining)
            {
                return Locale.L("ui.common.lottery.next.free.time", remainingTimeText);
            }
        }

        /// <summary>
        /// The default is no special animation, and OnClickIcon below does nothing by default.
        /// </summary>
        public virtual bool IsSpecial(CompoundDataItem data)
        {
            return false;
        }

        public virtual void OnClickIcon(CompoundDataItem data)
        {

        }
    }

    public class EquipLotteryTool : CommonLotteryToolInstance
    {
        private int nextCount = 0;
        private int nextlib = 0;

        public override NextWillGetRet LotteryMoreWillGetDesc()
        {
            NextWillGetRet content = new NextWillGetRet();
            LotteryMoreWillGetHelper helper = new LotteryMoreWillGetHelper();
            string des = null;
            // The helper returns the reward through will and fills des and the two counters
            // through out parameters. The counters are overwritten on every call.
            var will = helper.GetEquipmentLotteryMoreWillGetDesc(out des, out nextCount, out nextlib);
            content.will = will;
            content.des = des;
            return content;
        }

        protected override bool CheckPackageWillFullAfterOnce()
        {
            // Checks the equipment package for room for 1 draw here and for 10 draws in the tenth
            // check below.
            return ItemTool.CheckEquipmentPackageIsFull(true, new CmdID[] { CmdID.CmdEquipmentLotteryGroup }, 1);
        }

        protected override bool CheckPackageWillFullAfterTenth()
        {
            return ItemTool.CheckEquipmentPackageIsFull(true, new CmdID[] { CmdID.CmdEquipmentLotteryGroup }, 10);
        }

        public override bool ShouldVibrate(CompoundDataItem data)
        {
            var itemData = data.dataItem;
            ConfEquipmentLottery conf=null;
            // Linear scan over every equipment lottery entry, where the first entry whose itemId
            // matches wins. No match means no vibration.
            foreach (var v in Config.ReadFullDict<ConfEquipmentLottery>().Values)
            {
                if (v.itemId == itemData.Conf.id)
                {
                    conf = v;
                    break;
                }
            }

            if(conf!=null&&conf.vibrate_in_lottery)
                return true;

            return false;
        }

        public override bool IsSpecial(CompoundDataItem data)
        {
            // Uses the controller's lookup, and an item with no lottery entry is not special.
            var conf = EquipmentLotteryController.GetConfEquipmentLotteryByItemId(data.dataItem);
            if (conf != null)
            {
                return conf.hasSpecialAnim;
            }
            return false;
        }

        public override void OnClickIcon(CompoundDataItem data)
        {
            var itemData = data.dataItem;
            // Routes by item type: equipment opens equipment info, equipment material opens
            // fragment info, and anything else opens generic item info from its config.
            if (itemData.Type == ConfItem.Type.ITEM_TYPE_EQUIPMENT)
            {
                EquipmentTool.OpenEquipmentInfoFromShop(itemData.id);
            }
            else if (itemData.Type == ConfItem.Type.ITEM_TYPE_EQUIP_MATERIAL)
            {
                EquipmentTool.OpenEquipmentFragmentInfoById(itemData.id);
            }
            else
            {
                ItemTool.OpenItemInfoOnly(Config.Get<ConfItem>(itemData.id));
            }
        }
    }

    public class GemLotteryTool : CommonLotteryToolInstance
    {
        private int nextCount = 0;
        private int nextQuality = 0;
        private int nextlib = 0;

        public override NextWillGetRet LotteryMoreWillGetDesc()
        {
            NextWillGetRet content = new NextWillGetRet();
            LotteryMoreWillGetHelper helper = new LotteryMoreWillGetHelper();
            string des = null;
            var will = helper.GetGemLotteryMoreWillGetDesc(out des, out nextCount, out nextQuality, out nextlib);
            content.will = will;
            content.des = des;
            return content;
        }

        protected override bool CheckPackageWillFullAfterOnce()
        {
            // Same package check for gems, passing 15 for one draw and 25 for ten.
            return ItemTool.CheckGemPackageIsFull(true, new CmdID[] { CmdID.CmdGemLotteryGroup }, 15);
        }

        protected override bool CheckPackageWillFullAfterTenth()
        {
            return ItemTool.CheckGemPackageIsFull(true, new CmdID[] { CmdID.CmdGemLotteryGroup }, 25);
        }

    }

    /// <summary>
    /// Does not override the package checks, so pet draws are never blocked by package space.
    /// </summary>
    public class PetLotteryTool : CommonLotteryToolInstance
    {
        private int nextCount = 0;
        private int nextlib = 0;
        public override NextWillGetRet LotteryMoreWillGetDesc()
        {
            NextWillGetRet content = new NextWillGetRet();
            LotteryMoreWillGetHelper helper = new LotteryMoreWillGetHelper();
            string des = null;
            var will = helper.GetPetLotteryMoreWillGetDesc(out des, out nextCount, out nextlib);
            content.will = will;
            content.des = des;
            return content;
        }
        
        public override bool IsSpecial(CompoundDataItem data)
        {
            // A missing data item counts as not special.
            if (data.dataItem != null)
            {
                var conf = PetLotteryController.GetConfPetLotteryByItemId(data.dataItem);
                if (conf != null)
                {
                    return conf.hasSpecialAnim;
                }
            }
            return false;
        }


        public override void OnClickIcon(CompoundDataItem data)
        {
            if (data.dataItem == null) return;
            // Pet fragments open their info through the Lua pet manager. Every other item opens
            // generic item info.
            ConfItemPetFragment fragment = data.dataItem.Conf as ConfItemPetFragment;
            if (fragment != null)
            {
                Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.PetMan", "ShowPetFragmentInfo", fragment.id);
            }
            else
            {
                ItemTool.OpenItemInfoOnly(data.dataItem.Conf);
            }
        }
    }

    
}
