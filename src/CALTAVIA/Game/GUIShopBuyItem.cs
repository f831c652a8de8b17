/*
 * Runs a Unity dialog for buying one shop entry in a chosen quantity. On refresh, OnRefreshConf
 * loads fortune-shop figures from Lua into discountShopItemInfo and hands off to RefreshItem,
 * which resets the quantity to 1 and redraws the description, cost and buy-limit text. The
 * quantity exists only as text in countLabel: the plus and minus handlers parse it, clamp it
 * against limits from ShopMan or discountShopItemInfo, write it back and call OnRefreshCost.
 * Confirm reads the same label, sends the purchase to ShopTool or a Lua function chosen by shop
 * type, and then hides the window.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
    /// <summary>
    /// Every handler reads its data from the Cmd returned by GetCmd, mainly its confShop shop
    /// entry.
    /// </summary>
    public class GUIShopBuyItem : GUIWindow
    {
        #region Command.

        /// <summary>
        /// Opening command for this window; confShop is the shop entry whose item, price and limits
        /// are displayed.
        /// </summary>
        public class Cmd : CmdBase
        {
            public int state = 0;

            public Cmd() : base(CmdID.CmdShopBuyItem)
            { }
            
            public ConfShopItem confShop { get; set; }
        }

        #endregion

        #region UI Member

        public UILabel title;
        public UIUnifiedIcon icon;
        public UILabel itemCount;
        public UILabel info;
        public UILabel buyDesc;
        public UILabel recommend_desc;

        public Collider btnShowInfo;
        public GameObject numberTip;

        public Collider btnCancel;
        public Collider btnConfirm;

        public UILabel countLabel;
        public Collider btnCountAdd;
        public Collider btnCountSub;
        public Collider btnCountAddTen;
        public Collider btnCountSubTen;

        /// <summary>
        /// Set to status 0 when one cost is displayed and to 1 when two are.
        /// </summary>
        public UITransformStatus status;
        public UISprite[] cost_icons;
        /// <summary>
        /// OnRefreshCost fills index 0, and also index 1 when an item has two costs, so the array
        /// needs at least two entries.
        /// </summary>
        public UIUnifiedIcon[] cost_uniIcons;
        public UILabel[] cost_prices;
        public Collider close_btn;
        /// <summary>
        /// These three sprites are hidden on every cost refresh and shown again only for entries
        /// with is_price_growth set.
        /// </summary>
        public UISprite price_desc;
        public UISprite low_price_icon;
        public UISprite high_price_icon;

        #endregion

        Cmd Command { get { return GetCmd<Cmd>(); } }
        /// <summary>
        /// Wires the button handlers and sets the confirm-dialog sprite filter on every cost icon.
        /// </summary>
        protected override void OnInit()
        {
            InitEventHandler();
            for (int i = 0; i < cost_uniIcons.Length; i++)
                cost_uniIcons[i].SetSpriteFilterFlag(SpriteType._ShopConfirm_);
        }

        /// <summary>
        /// On press, registers act as a repeating long-press action, passing int.MaxValue to
        /// Register; on release, unregisters it. Each count handler calls EnableExecute(true) when
        /// it starts and EnableExecute(false) once it hits a limit.
        /// </summary>
        private void InitLongPress(Component c, Action act)
        {
            UIEventUtils.OnPress(c.gameObject, () => LongPressTool.Register(c.gameObject, act, int.MaxValue));
            UIEventUtils.OnRelease(c.gameObject, () => LongPressTool.Unregister(c.gameObject));
        }

        private void InitEventHandler()
        {
            InitLongPress(btnCountAdd, OnCountAdd);
            InitLongPress(btnCountSub, OnCountSub);
            InitLongPress(btnCountAddTen, OnCountAddTen);
            InitLongPress(btnCountSubTen, OnCountSubTen);
            btnCancel.OnClick(OnCancel);
            btnConfirm.OnClick(OnConfirm);
            btnShowInfo.OnClick(OnShowInfo);
            close_btn.OnClick(OnCancel);
        }

        /// <summary>
        /// Hides the buy window first, then opens an info view picked by the runtime type of the
        /// bonus item's config.
        /// </summary>
        private void OnShowInfo()
        {
            var cmd = GetCmd<Cmd>();
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdShopBuyItem, null, false);
            var cfg = Config.Get<ConfItem>(cmd.confShop.bonus.bonus_id);
            if (cfg is ConfItemEquipmentFragment)
            {
                EquipmentTool.OpenEquipmentFragmentInfoById(cfg.id);
            }
            else if (cfg is ConfItemHeroFragment)
            {
                HeroTool.OpenHeroFragmentInfoById(cfg.id);
            }
            else if (cfg is ConfItemVirtual && (cfg as ConfItemVirtual).goods_type == EGoodsType.GOODS_HERO)
            {
                HeroTool.OpenHeroInfoDialog((cfg as ConfItemVirtual).goods_id);
            }
            else if (cfg is ConfItemPetFragment)
            {
                // Pet fragment info is shown by a Lua function, which receives the config id and
                // false.
                Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.PetMan", "ShowPetFragmentInfo", new object[] { cfg.id, false });
            }
            else
            {
                ItemTool.OpenItemInfoOnly(cfg);
            }
        }
        /// <summary>
        /// Sends the purchase by shop type and then hides the window, whichever branch was taken.
        /// </summary>
        private void OnConfirm()
        {
            var cmd = GetCmd<Cmd>();
            // Random-shop entries are always bought one at a time, so the quantity label is
            // ignored for them.
            if (Bean<ShopMan>.Instance.IsRandomShopItem(cmd.confShop))
            {
                ShopTool.BuyShopItemAfterCheckCurrencyEnough((int)cmd.confShop.type, cmd.confShop.id, 1);
            }
            else
            {
                // The label is written only by this class, always with integers, so the parse
                // expects digit text.
                int buyCount = int.Parse(countLabel.text);
                if (cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_FORTUNE)
                {
                    // The fortune purchase passes only the count and no shop id; fortune prices
                    // and limits also come from Lua, in OnRefreshConf.
                    Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.ActivityMan", "BuyFortuneDiscountShopItem", new object[] { buyCount });
                }
                else if (cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_CHESS)
                {
                    Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.ActivityMan", "BuyLuckBoardShopItem", new object[] { cmd.confShop.id, buyCount });
                }
                else if (cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_FESTIVAL)//节日礼包.
                {
                    Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.ActivityMan", "BuyFestivalShopItem", new object[] { cmd.confShop.id, buyCount });
                }
                else
                {
                    ShopTool.BuyShopItemAfterCheckCurrencyEnough((int)cmd.confShop.type, cmd.confShop.id, buyCount);
                }
            }
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdShopBuyItem, null, false);
        }

        private void OnCancel()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdShopBuyItem, null, false);
        }

        /// <summary>
        /// Adds one to the quantity, but only when the bonus is a GOODS_ITEM; for any other bonus
        /// type the button does nothing.
        /// </summary>
        void OnCountAdd()
        {
            LongPressTool.EnableExecute(btnCountAdd.gameObject, true);

            var cmd = GetCmd<Cmd>();
            if (cmd == null) return;
            int count = int.Parse(countLabel.text);
            if (cmd.confShop.bonus.bonus_type == EGoodsType.GOODS_ITEM)
            {
                // For the fortune shop both limits come from discountShopItemInfo instead of
                // ShopMan. For example, limitCount 10 with hasBuyCount 3 gives canBuyCount 7.
                int canBuyCount = cmd.confShop.type != ConfShopConst.ShopType.SHOP_TYPE_FORTUNE ? Bean<ShopMan>.Instance.GetShopItemMaxBuyCountIgnoreMoney(cmd.confShop) : discountShopItemInfo.GetCanBuyItemCount();
                long maxBuyCount = cmd.confShop.type != ConfShopConst.ShopType.SHOP_TYPE_FORTUNE ? Bean<ShopMan>.Instance.GetShopItemMaxBuyCount(cmd.confShop) : discountShopItemInfo.GetShopItemMaxBuyCount();
                // Both flags require count to be strictly below a limit, so the step adds one only
                // while there is room for one more.
                bool countEnough = count < maxBuyCount;
                bool moneyEnough = count < canBuyCount;
                if (countEnough && moneyEnough)//数量和货币充足时进行选择操作.
                {
                    countLabel.SetTextEx(count + 1);
                    OnRefreshCost();
                }
                else if (!moneyEnough)
                {
                    ConfShopConst c = Bean<ShopMan>.Instance.GetShopConstByType(cmd.confShop.type);
                    if (count >= c.max_count_once_buy)
                    {
                        UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("shop_achieve_once_max_count"), c.max_count_once_buy));
                    }
                    else
                    {
                        UIUtils.ShowSystemErrorMessage(Locale.L("shop_max_count"));
                    }
                    LongPressTool.EnableExecute(btnCountAdd.gameObject, false);
                }
                else
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("shop_max_count_with_money"));
                    LongPressTool.EnableExecute(btnCountAdd.gameObject, false);
                }
            }
        }

        /// <summary>
        /// Adds ten to the quantity when both limits leave room for ten; otherwise it clamps to the
        /// tighter limit. Unlike OnCountAdd, it does not check the bonus type.
        /// </summary>
        void OnCountAddTen()
        {
            LongPressTool.EnableExecute(btnCountAddTen.gameObject, true);

            var cmd = GetCmd<Cmd>();
            if (cmd == null) return;
            long count = long.Parse(countLabel.text);
            // countInt keeps the value from before this press, and the message checks at the end
            // use it. So the limit message shows on the press after the label reached the limit,
            // not on the press that clamped it.
            int countInt = int.Parse(countLabel.text);
            int canBuyCount = cmd.confShop.type != ConfShopConst.ShopType.SHOP_TYPE_FORTUNE ? Bean<ShopMan>.Instance.GetShopItemMaxBuyCountIgnoreMoney(cmd.confShop) : discountShopItemInfo.GetCanBuyItemCount();
            long maxBuyCount = cmd.confShop.type != ConfShopConst.ShopType.SHOP_TYPE_FORTUNE ? Bean<ShopMan>.Instance.GetShopItemMaxBuyCount(cmd.confShop) : discountShopItemInfo.GetShopItemMaxBuyCount();
            // Room for ten means count + 10 <= limit. For example, count 4, maxBuyCount 9 and
            // canBuyCount 20 give countEnough false and moneyEnough true, so the final branch sets
            // the label to 9.
            bool countEnough = count <= maxBuyCount - 10L;
            bool moneyEnough = count <= canBuyCount - 10;
            if (countEnough && moneyEnough)//数量和货币充足时进行选择操作.
            {
                countLabel.SetTextEx(count + 10L);
                OnRefreshCost();
            }
            else if (!countEnough && !moneyEnough)//数量和货币均不足时.
            {
                // When neither limit leaves room for ten, the label becomes the smaller limit, and
                // a limit of 0 is shown as 1 so the quantity never drops below 1.
                count = Math.Min(maxBuyCount, (long)canBuyCount);
                if (count == 0) count = 1;
                countLabel.SetTextEx(count);
                OnRefreshCost();
            }
            else if (!moneyEnough)
            {
                // Here only canBuyCount is short, so the label takes that limit, raised to 1 when
                // it is 0.
                if (canBuyCount == 0) canBuyCount = 1;
                countLabel.SetTextEx(canBuyCount);
                OnRefreshCost();
            }
            else
            {
                // Here only maxBuyCount is short; a zero limit is shown as 1 for the same reason
                // as above.
                if (maxBuyCount == 0)
                    countLabel.SetTextEx(1);
                else
                    countLabel.SetTextEx(maxBuyCount);
                OnRefreshCost();
            }

            // In the step branch count still holds the pre-press value, because count + 10 was
            // written to the label without being stored; the cap comparison below uses whichever
            // value count holds at this point.
            if (countInt == canBuyCount)
            {
                ConfShopConst c = Bean<ShopMan>.Instance.GetShopConstByType(cmd.confShop.type);
                if (count >= c.max_count_once_buy)
                {
                    UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("shop_achieve_once_max_count"), c.max_count_once_buy));
                }
                else
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("shop_max_count"));
                }
                LongPressTool.EnableExecute(btnCountAddTen.gameObject, false);
            }
            else if (countInt == maxBuyCount || maxBuyCount == 0)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("shop_max_count_with_money"));
                LongPressTool.EnableExecute(btnCountAddTen.gameObject, false);
            }
        }

        /// <summary>
        /// Removes one from the quantity, never going below 1; at 1 the label and cost stay as they
        /// are.
        /// </summary>
        void OnCountSub()
        {
            LongPressTool.EnableExecute(btnCountSub.gameObject, true);

            int count = int.Parse(countLabel.text);
            if (count > 1)
            {
                countLabel.SetTextEx(count - 1);
                OnRefreshCost();
            }
        }

        /// <summary>
        /// Removes ten, with a floor of 1. For example, 15 becomes 5, and anything from 1 to 10
        /// becomes 1.
        /// </summary>
        void OnCountSubTen()
        {
            LongPressTool.EnableExecute(btnCountSubTen.gameObject, true);

            int count = int.Parse(countLabel.text);
            if (count > 10)
            {
                countLabel.SetTextEx(count - 10);
                OnRefreshCost();
            }
            else
            {
                countLabel.SetTextEx(1);
                OnRefreshCost();
            }
        }

        /// <summary>
        /// For the tutorial, "ClickOk" runs the same purchase path as pressing the confirm button.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            switch (buttonAlias)
            {
                case "ClickOk":
                    OnConfirm();
                    break;
            }
        }

        /// <summary>
        /// Gives the tutorial the object for an alias. "ClickOk" falls through to null when
        /// btnConfirm is not assigned, and unknown aliases also return null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            switch (buttonAlias)
            {
                case "ClickOk":
                    if (btnConfirm != null)
                        return btnConfirm.gameObject;
                    break;

                case "WholeUI":
                    return gameObject;
            }

            return null;
        }

        /// <summary>
        /// Rebuilds the content, then raises the tutorial UI event, so any step waiting for the
        /// panel fires only after the content is filled.
        /// </summary>
        protected override void OnRefresh()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            OnRefreshConf();

            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelShopBuyItemShow");
        }

        /// <summary>
        /// Fortune-shop figures read from Lua, used in place of ShopMan lookups when the entry is
        /// SHOP_TYPE_FORTUNE.
        /// </summary>
        private struct DiscountShopItemInfo
        {
            public int nowPrice;
            public int limitCount;
            public int hasBuyCount;
            public int maxBuyCount;

            public int GetCanBuyItemCount()
            {
                // Remaining purchases: for example, a limit of 10 with 4 already bought leaves 6.
                return limitCount - hasBuyCount;
            }

            public long GetShopItemMaxBuyCount()
            {
                return maxBuyCount;
            }
        }

        /// <summary>
        /// Written only when a fortune entry is refreshed and read only on fortune paths; for other
        /// shop types it is not used.
        /// </summary>
        DiscountShopItemInfo discountShopItemInfo = new DiscountShopItemInfo();

        void OnRefreshConf()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;

            if (cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_FORTUNE)
            {
                // Expects exactly four values. If the result is null or has another length, the
                // previous figures are kept.
                var data = Bean<LuaMan>.Instance.CallStaticLuaFunc("CALTAVIA.ActivityMan", "GetFortuneDiscountShopItemInfo", null);
                if (data != null && data.Length == 4)
                {
                    // Each value is unboxed as double before the int conversion, because a boxed
                    // object can only be unboxed to its exact type; the Lua results must therefore
                    // arrive as doubles.
                    discountShopItemInfo = new DiscountShopItemInfo()
                    {
                        nowPrice = (int)(double)data[0],
                        limitCount = (int)(double)data[1],
                        hasBuyCount = (int)(double)data[2],
                        maxBuyCount = (int)(double)data[3],
                    };
                }
            }

            buyDesc.SetActiveEx(!(cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS));

            title.SetTextEx(string.Empty);
            // This assignment decides buyDesc's visibility: shown when ShopMan reports a buy limit
            // or the shop is the fortune type. RefreshItem hides it again for mysterious and
            // award-3 entries.
            buyDesc.SetActiveEx(Bean<ShopMan>.Instance.HasBuyLimit(cmd.confShop) || cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_FORTUNE);
            RefreshItem();
        }

        /// <summary>
        /// Redraws the item icon, then resets the quantity and draws the description, cost,
        /// type-specific hint and buy-limit text.
        /// </summary>
        void RefreshItem()
        {
            var cmd = GetCmd<Cmd>();
            // The icon is drawn before the config lookup, so it still appears when the item config
            // is missing, even though the rest of the refresh is skipped.
            icon.Show(cmd.confShop.bonus).SetName(cmd.confShop.bonus.NameWithColor, UIUnifiedIcon.Kth._1)
                .SetCount(cmd.confShop.bonus.bonus_count, UIUnifiedIcon.Kth._1);
            icon.Params.SetHasInfoDialog(false);
            var itemConf = Config.Get<ConfItem>(cmd.confShop.bonus.bonus_id);
            if (itemConf == null) return;

            // The quantity must be reset before OnRefreshCost, because that method parses the
            // label to price the purchase.
            countLabel.SetTextEx(1);

            RefreshInfo(itemConf);
            OnRefreshCost();

            // Mysterious and award-3 entries hide the buy-limit text and the number tip and show
            // ShopMan's recommendation text instead.
            if (cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS)
            {
                buyDesc.SetActiveEx(false);
                numberTip.SetActive(false);
                recommend_desc.SetActiveEx(true);
                recommend_desc.SetTextEx(Bean<ShopMan>.Instance.GetItemRecommendDesc(cmd.confShop));
            }
            else if (cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_AWARD_3)
            {
                buyDesc.SetActiveEx(false);
                numberTip.SetActive(false);
                recommend_desc.SetActiveEx(true);
                recommend_desc.SetTextEx(Bean<ShopMan>.Instance.GetItemRecommendDesc(cmd.confShop));
            }
            else if (cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_PROMOTION)
            {
                numberTip.SetActive(false);
                recommend_desc.SetActiveEx(true);
                // Promotion entries show a "maxed" text once the role's charge points reach the
                // promotion target; otherwise they show the entry's charge_value.
                bool isMax = Bean<RoleMan>.Instance.ChargePoint >= Bean<ShopMan>.Instance.GetChargePromotionTarget();
                if (isMax)
                {
                    recommend_desc.SetTextEx(Locale.L("ui.fortune.shop.promotion.is.max"));
                }
                else
                {
                    recommend_desc.SetTextEx(string.Format(
                        Locale.L("ui.fortune.shop.promotion.pross")
                        , ((ConfShopPromotionItems)cmd.confShop).charge_value));
                }
            }
            else
            {
                numberTip.SetActive(true);
                recommend_desc.SetActiveEx(false);
            }
            // The count label on the item is shown unless the item cannot stack (pile_limit 1).
            itemCount.SetActiveEx(itemConf.pile_limit != 1);

            RefreshBuyTip();
        }

        /// <summary>
        /// Colours the icon's count label red when the player owns less than the cost and white
        /// otherwise. The amount owned comes from ItemMan for item costs and from CurrencyMan for
        /// other cost types. For example, a cost of 500 against 300 owned turns red.
        /// </summary>
        void SetLabelColor(UIUnifiedIcon icon, ConfCost cost)
        {
            if (icon == null || cost == null)
                return;
            long HasMoney = cost.cost_type == EGoodsType.GOODS_ITEM ? Bean<ItemMan>.Instance.GetItemCountByID(cost.cost_id) : Bean<CurrencyMan>.Instance.GetCurrencyCount(cost.cost_type);
            if(HasMoney<cost.cost_count)
                icon.SetTextColor(UIUnifiedIcon.LabelUsage.Count, Color.red, UIUnifiedIcon.Kth._1);
            else
                icon.SetTextColor(UIUnifiedIcon.LabelUsage.Count, Color.white, UIUnifiedIcon.Kth._1);
        }

        /// <summary>
        /// Prices the current quantity. Normal shops get the cost list from ShopMan; the fortune
        /// shop multiplies its Lua price by the count.
        /// </summary>
        void OnRefreshCost()
        {
            var cmd = GetCmd<Cmd>();

            // The price markers are hidden first, so they stay hidden unless the price-growth
            // block below shows them.
            low_price_icon.SetActiveEx(false);
            high_price_icon.SetActiveEx(false);
            price_desc.SetActiveEx(false);
            int count = int.Parse(countLabel.text);

            if (cmd.confShop.type != ConfShopConst.ShopType.SHOP_TYPE_FORTUNE)
            {
                var costs = ShopMan.GetShopItemReallllllCosts(cmd.confShop.id, count);
                // With no costs the method returns after hiding the markers, and the cost icons
                // keep whatever they last displayed.
                if (costs == null || costs.Count == 0) return;

                // Only the first two entries of the cost list are displayed.
                if (costs.Count == 1)
                {
                    status.SetStatus(0);
                    cost_uniIcons[0].SetActiveEx(true).ShowEx(costs[0]).Params.SetShowTip(true);
                    SetLabelColor(cost_uniIcons[0], costs[0]);
                }
                else
                {
                    status.SetStatus(1);
                    cost_uniIcons[0].SetActiveEx(true).ShowEx(costs[0]).Params.SetShowTip(true);
                    cost_uniIcons[1].SetActiveEx(true).ShowEx(costs[1]).Params.SetShowTip(true);
                    SetLabelColor(cost_uniIcons[0], costs[0]);
                    SetLabelColor(cost_uniIcons[1], costs[1]);
                }

                if (cmd.confShop.is_price_growth)
                {
                    price_desc.SetActiveEx(true);
                    // Despite their names, these two values are the totals for count - 1 and count
                    // units, so their difference is the price of the last unit. For example,
                    // totals of 180 and 300 give 120; a reference_price of 150 then shows the
                    // low-price icon.
                    int curAndNextPriceDiff = Bean<ShopMan>.Instance.GetShopItemCostCount(cmd.confShop, count - 1);
                    int singlePriceTotalCost = Bean<ShopMan>.Instance.GetShopItemCostCount(cmd.confShop, count);
                    bool isLow = cmd.confShop.reference_price >= (singlePriceTotalCost - curAndNextPriceDiff);
                    low_price_icon.SetActiveEx(isLow);
                    high_price_icon.SetActiveEx(!isLow);
                }
            }
            else
            {
                status.SetStatus(0);
                // A fortune cost is always a single cash cost: nowPrice times count. For example,
                // 60 * 3 = 180.
                var cost = ConfCost.NewConfCost(EGoodsType.GOODS_CASH, discountShopItemInfo.nowPrice * count);
                cost_uniIcons[0].SetActiveEx(true).ShowEx(cost).Params.SetShowTip(true);
                SetLabelColor(cost_uniIcons[0], cost);
            }

        }

        /// <summary>
        /// Writes the buy-limit text from the remaining purchase count, which comes from ShopMan
        /// for normal shops and from discountShopItemInfo for the fortune shop.
        /// </summary>
        void RefreshBuyTip()
        {
            var cmd = GetCmd<Cmd>();
            if (cmd.confShop == null) return;

            if (cmd.confShop.type != ConfShopConst.ShopType.SHOP_TYPE_FORTUNE)
            {
                int restItemCount = Bean<ShopMan>.Instance.GetShopRestItemCount(cmd.confShop);
                // Nothing left to buy shows the "shop_buy_not" text instead of a count.
                if (restItemCount == 0)
                {
                    buyDesc.SetTextEx(Locale.L("shop_buy_not"));
                }
                else
                {
                    // Arena, tower, hero-trial, cross-server and faction entries choose their text
                    // from need_reset_buy_count: "shop_buy_limit2" when the count does not reset,
                    // "shop_buy_limit" when it does.
                    if (cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_ARENA)
                    {
                        ConfShopArenaItems arenaItem = cmd.confShop as ConfShopArenaItems;

                        if (arenaItem != null)
                        {
                            if (!arenaItem.need_reset_buy_count)
                            {
                                buyDesc.SetTextEx(string.Format(Locale.L("shop_buy_limit2"), restItemCount));
                            }
                            else
                            {
                                buyDesc.SetTextEx(string.Format(Locale.L("shop_buy_limit"), restItemCount));
                            }
                        }
                        else
                        {
                            // If the entry is not the expected subclass, an error is logged and
                            // buyDesc keeps its previous text.
                            LogMan.Error(string.Format("ConfShopItem Type is Wrong where id == {0}",
                                                                cmd.confShop.id.ToString()));
                        }
                    }
                    else if (cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_TOWER)
                    {
                        ConfShopTowerItems trialItem = cmd.confShop as ConfShopTowerItems;

                        if (trialItem != null)
                        {
                            if (!trialItem.need_reset_buy_count)
                            {
                                buyDesc.SetTextEx(string.Format(Locale.L("shop_buy_limit2"), restItemCount));
                            }
                            else
                            {
                                buyDesc.SetTextEx(string.Format(Locale.L("shop_buy_limit"), restItemCount));
                            }
                        }
                        else
                        {
                            LogMan.Error(string.Format("ConfShopItem Type is Wrong where id == {0}", cmd.confShop.id.ToString()));
                        }
                    }
                    else if (cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL)
                    {
                        ConfShopHeroTrialItems trialItem = cmd.confShop as ConfShopHeroTrialItems;
                        if (trialItem != null)
                        {
                            if (!trialItem.need_reset_buy_count)
                            {
                                buyDesc.SetTextEx(string.Format(Locale.L("shop_buy_limit2"), restItemCount));
                            }
                            else
                            {
                                buyDesc.SetTextEx(string.Format(Locale.L("shop_buy_limit"), restItemCount));
                            }
                        }
                        else
                        {
                            LogMan.Error(string.Format("ConfShopItem Type is Wrong where id == {0}", cmd.confShop.id.ToString()));
                        }
                    }
                    else if (cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_CROSS_SERVER_BATTLE)
                    {
                        ConfShopCrossServerBattleItems trialItem = cmd.confShop as ConfShopCrossServerBattleItems;
                        if (trialItem != null)
                        {
                            if (!trialItem.need_reset_buy_count)
                            {
                                buyDesc.SetTextEx(string.Format(Locale.L("shop_buy_limit2"), restItemCount));
                            }
                            else
                            {
                                buyDesc.SetTextEx(string.Format(Locale.L("shop_buy_limit"), restItemCount));
                            }
                        }
                        else
                        {
                            LogMan.Error(string.Format("ConfShopItem Type is Wrong where id == {0}", cmd.confShop.id.ToString()));
                        }
                    }else if (cmd.confShop.type == ConfShopConst.ShopType.SHOP_TYPE_FACTION)
                    {
                        ConfShopFactionItems trialItem = cmd.confShop as ConfShopFactionItems;
                        if (trialItem != null)
                        {
                            if (!trialItem.need_reset_buy_count)
                            {
                                buyDesc.SetTextEx(string.Format(Locale.L("shop_buy_limit2"), restItemCount));
                            }
                            else
                            {
                                buyDesc.SetTextEx(string.Format(Locale.L("shop_buy_limit"), restItemCount));
                            }
                        }
                        else
                        {
                            LogMan.Error(string.Format("ConfShopItem Type is Wrong where id == {0}", cmd.confShop.id.ToString()));
                        }
                    }
                    else
                    {
                        buyDesc.SetTextEx(string.Format(Locale.L("shop_buy_limit"), restItemCount));
                    }
                }
            }
            else
            {
                // The fortune shop always uses "shop_buy_limit2" with limitCount minus
                // hasBuyCount.
                int canBuyCount = discountShopItemInfo.GetCanBuyItemCount();
                if (canBuyCount == 0)
                {
                    buyDesc.SetTextEx(Locale.L("shop_buy_not"));
                }
                else
                {
                    buyDesc.SetTextEx(string.Format(Locale.L("shop_buy_limit2"), canBuyCount));
                }
            }
        }

        /// <summary>
        /// Fills the description label by the item config's runtime type. Equipment and virtual
        /// items show only their localized desc1; other types show the owned count plus a second
        /// line.
        /// </summary>
        void RefreshInfo(ConfItem item)
        {
            if (item is ConfItemEquipment || item is ConfItemVirtual)
            {
                info.SetTextEx(Locale.L(item.desc1));
            }
            else if (item is ConfItemHeroFragment)
            {
                ConfItemHeroFragment confHeroFrag = item as ConfItemHeroFragment;
                var itemCount = Bean<ItemMan>.Instance.GetItemCountByID(item.id);
                // For an owned hero, the second line tells whether another star is possible. If
                // GetHeroByCfgId returns null, the label is left unchanged.
                if (Bean<HeroMan>.Instance.HasAnyHero(x => x.cfgId == confHeroFrag.hero_id))
                {
                    var hero = Bean<HeroMan>.Instance.GetHeroByCfgId(confHeroFrag.hero_id);
                    if (hero != null)
                    {
                        if (hero.NextConfHeroStar != null)
                        {
                            // The amount shown for starring up is the first cost of the hero's
                            // current star config, or 0 when that config is null.
                            var needCount = hero.ConfHeroStar != null ? hero.ConfHeroStar.costs[0].cost_count : 0;
                            var text = string.Format(Locale.L("ui_hero_fragment_can_star_up"), needCount, hero.Name);
                            info.SetTextEx(string.Format("{0}\n{1}", string.Format(Locale.L("shop_item_count_has"), itemCount), text));
                        }
                        else
                        {
                            info.SetTextEx(string.Format("{0}\n{1}", string.Format(Locale.L("shop_item_count_has"), itemCount), Locale.L("ui_hero_fragment_hero_max_star")));
                        }
                    }
                }
                else
                {
                    info.SetTextEx(string.Format("{0}\n{1}", string.Format(Locale.L("shop_item_count_has"), itemCount), Locale.L(item.desc1)));
                }
            }
            else
            {
                var itemCount = Bean<ItemMan>.Instance.GetItemCountByID(item.id);
                info.SetTextEx(string.Format("{0}\n{1}", string.Format(Locale.L("shop_item_count_has"), itemCount), Locale.L(item.desc1)));
            }
        }
    }
}
