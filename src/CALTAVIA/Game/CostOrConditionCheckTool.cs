/*
 * Decides whether the player can pay a cost or meet a hero level-up condition, and when they
 * cannot, opens the screen where the shortfall can be made up. The cost checks all go through
 * CheckCostCore, which compares one ConfCost against the matching balance scaled by a multiplier
 * and returns false at the first shortfall, showing a prompt only when asked. The array overload
 * copies the costs into a shared static list and sorts it before checking, so that sort fixes the
 * order of checks and which prompt appears. The VIP checks and the charge dialogs send a confirmed
 * choice to GotoVip or GotoCharge, which fire OnJumpComfirmCallBack before navigating away.
 */
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{

    public static class CostOrConditionCheckTool
    {
        /// <summary>
        /// Scratch list for the array overload of CheckCostAndCondition. It is cleared and refilled
        /// at the start of each call, so its contents only mean something while that call runs.
        /// </summary>
        static List<ConfCost> costList = new List<ConfCost>();
        /// <summary>
        /// Static delegate shared by every caller. GotoVip and GotoCharge invoke it, when it is
        /// set, after the player confirms and before the VIP or charge screen is opened, so a
        /// caller can react before the navigation happens.
        /// </summary>
        public static FFAction OnJumpComfirmCallBack; 
        /// <summary>
        /// Result of the VIP privilege checks: VIPInsufficient when a higher VIP level would grant
        /// more, CannotBuyMore when no higher level would.
        /// </summary>
        public enum CheckResult
        {
            VIPInsufficient,
            CannotBuyMore,
            Unknow,
        }
        public static bool isLevelUpToTop = false;

        /// <summary>
        /// Checks every cost in the array and stops at the first one that cannot be paid, so at
        /// most one prompt or dialog appears. A null array passes, and so does an empty one because
        /// the loop never runs. Example: if a money cost and an item cost are both short, only the
        /// one that SortMan.SortCost places first is reported.
        /// </summary>
        public static bool CheckCostAndCondition(ConfCost[] costs, bool prompt = true, int multiplicator = 1)
        {
            if (costs == null) return true;
            // The costs are copied into the list so that sorting does not reorder the caller's
            // array.
            costList.Clear();
            costList.AddRange(costs);
            costList.Sort(SortMan.SortCost);
            for (int i = 0, count = costList.Count; i < count; ++i)
            {
                if (!CheckCostCore(costList[i], prompt, multiplicator, null, false, null)) return false;
            }
            return true;
        }

        /// <summary>
        /// Explains why another shop refresh cannot be bought, and always returns one of the two
        /// failure results. When GetMoreShopRefreshPrivilegesLevel returns -1, it is handled as the
        /// limit being reached, and only the reachlimit message is shown. Any other value means a
        /// higher VIP level would grant more, so the insufficient text is shown through
        /// InsufficientBuyCount.
        /// </summary>
        public static CheckResult CheckVipShopRefreshPrivilege(ConfShopConst.ShopType shopType, string insufficient, string reachlimit)
        {
            int moreLevel = Bean<VIPMan>.Instance.GetMoreShopRefreshPrivilegesLevel(shopType);
            if (-1 == moreLevel)
            {
                UIUtils.ShowSystemErrorMessage(reachlimit);
                return CheckResult.CannotBuyMore;
            }
            else
            {
                InsufficientBuyCount(insufficient);
                return CheckResult.VIPInsufficient;
            }
        }

        /// <summary>
        /// Makes the same decision as CheckVipShopRefreshPrivilege for a general privilege type,
        /// forwarding id to GetMorePrivilegesLevel. It also always returns a failure result:
        /// CannotBuyMore for -1, otherwise VIPInsufficient.
        /// </summary>
        public static CheckResult CheckVipPrivilege(ConfVIP.PrivilegeType type, string insufficient, string reachlimit, int id = 0)
        {
            int moreLevel = Bean<VIPMan>.Instance.GetMorePrivilegesLevel(type, id);
            if (-1 == moreLevel)
            {
                UIUtils.ShowSystemErrorMessage(reachlimit);
                return CheckResult.CannotBuyMore;
            }
            else
            {
                InsufficientBuyCount(insufficient);
                return CheckResult.VIPInsufficient;
            }
        }

        /// <summary>
        /// Single-cost check, where a null cost passes. No purchase callbacks are passed, so a
        /// summon coin buy dialog opened from here gets no success callback or toggle callback.
        /// </summary>
        public static bool CheckCostAndCondition(ConfCost cost, bool prompt = true, int multiplicator = 1)
        {
            return CheckCostCore(cost, prompt, multiplicator, null, false, null);
        }

        /// <summary>
        /// Single-cost check that forwards onBuySuccess, defaultToggleValue and applyToggleValue.
        /// Only the summon coin branch of CheckCostCore uses them, and it hands them to the buy
        /// dialog it opens.
        /// </summary>
        public static bool CheckCostAndCondition(ConfCost cost, System.Action onBuySuccess, bool defaultToggleValue = false, System.Action<bool> applyToggleValue = null, bool prompt = true, int multiplicator = 1)
        {
            return CheckCostCore(cost, prompt, multiplicator, onBuySuccess, defaultToggleValue, applyToggleValue);
        }

        /// <summary>
        /// Checks whether the hero can be levelled up. When GetHeroLevelUpCosts returns true, the
        /// single level cost decides the result through CheckCostCore. Otherwise the method returns
        /// false on every path and, when prompt is set, shows where an experience item can be
        /// obtained.
        /// </summary>
        public static bool CheckCostAndCondition(DataHero herodata, int viplevelneeded = 0, bool prompt = true, int multiplicator = 1)
        {
            TempList<ConfCost> costs;
            ConfCost levelCost;
            bool bLevelcosted = Bean<HeroMan>.Instance.GetHeroLevelUpCosts(herodata, out costs, out levelCost);
            // Only levelCost is used below, so the temporary list is disposed at once. The null
            // check covers the case where no list came back.
            if (costs != null) costs.Dispose();
            if (bLevelcosted)
            {
                if (!CheckCostCore(levelCost, prompt, multiplicator, null, false, null))
                    return false;
            }
            else
            {
                // The item to show defaults to the first ordered experience item, so that list
                // must hold at least one entry. The drop table of the newest finished dungeon may
                // then replace it with an experience item that the dungeon drops.
                using (TempList<ConfItemEXPMedicine> orderedExps = Bean<HeroMan>.Instance.GetOrderedExpConfItems())
                {
                    int dropid = orderedExps[0].id;
                    int chapterId;
                    int dungeonId = Bean<DungeonMan>.Instance.GetNewestFinishedDungeon(out chapterId);
                    // 0 means no dungeon has been finished yet, so there is no drop table to
                    // search and the fallback item is shown when prompt is set.
                    if (dungeonId == 0)
                    {
                        if (prompt)
                            ItemTool.OpenItemInfoWithObtainWay(Config.Get<ConfItem>(dropid));
                        return false;
                    }
                    ConfDungeon confdungeon = Config.Get<ConfDungeon>(dungeonId);
                    // A missing dungeon config is logged and falls back to showing the default
                    // item. A missing drop config below is handled the same way.
                    if (confdungeon == null)
                    {
                        LogMan.Warning("英雄升级，Invalid dungeonid{0}，@开发者甲", dungeonId);
                        if (prompt)
                            ItemTool.OpenItemInfoWithObtainWay(Config.Get<ConfItem>(dropid));
                        return false;
                    }
                    ConfMultiDrop dropitems = Config.Get<ConfMultiDrop>(confdungeon.multi_drop_id);
                    if (dropitems==null)
                    {
                        LogMan.Warning("英雄升级， Invalid multi_drop_id{0}， @开发者甲", confdungeon.multi_drop_id);
                        if (prompt)
                            ItemTool.OpenItemInfoWithObtainWay(Config.Get<ConfItem>(dropid));
                        return false;
                    }
                    // Takes the first drop, in drop-table order, that is also one of the
                    // experience items. Example: experience items [A, B] and drops [X, B, A] give
                    // B. When nothing matches, the default A stays.
                    for (int i = 0; i < dropitems.drops.Length; ++i)
                    {
                        if (orderedExps.Exists(item => item.id == dropitems.drops[i].id))
                        {
                            dropid = dropitems.drops[i].id;
                            break;
                        }
                    }
                    if (prompt)
                        ItemTool.OpenItemInfoWithObtainWay(Config.Get<ConfItem>(dropid));
                }
                // Reached on every path without a level cost, whether or not a prompt was shown.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the path-find dialog for the given currency type. CheckCostCore uses it for the
        /// role currencies that have no dedicated ShopTool top-up.
        /// </summary>
        public static void ShowCurrencyObtainWays(EGoodsType type)
        {
            Bean<UIMan>.Instance.NavigateShow(
                new GUIDialogPathFindInfo.Cmd
                {
                    currencyType = type,
                });
        }

        /// <summary>
        /// 检查消耗和条件
        /// </summary>
        /// <param name="prompt">消耗不足，是否提示用户</param>
        static bool CheckCostCore(ConfCost cost, bool prompt, int multiplicator, System.Action onBuySuccess, bool defaultToggleValue, System.Action<bool> applyToggleValue)
        {
            // A null cost passes. Each listed goods type compares the owned amount against
            // cost_count times multiplicator; for example, cost_count 50 with multiplicator 3
            // needs 150. On a shortfall, the matching screen opens if prompt is set, and false is
            // returned. Goods types with no case leave the switch and pass.
            if (cost == null) return true;
            switch (cost.cost_type)
            {
                // Both cash goods types are checked against the same Cash balance. On a shortfall
                // they offer the same go-to-charge dialog, and confirming it leads to GotoCharge.
                case EGoodsType.GOODS_SHOP_CASH:
                    {
                        if (Bean<RoleMan>.Instance.Cash < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                DialogCreator.ShowYesNoMessageOverLockUI(
                                    Locale.L("ui.item.use.label.dialog.charge_vip.caption"),
                                    Locale.L("ui.common.tip.not.enough.cash"),
                                    Locale.L("ui.common.go.charge"),
                                    Locale.L("ui.common.button.cancel"),
                                    new UINodeEventListener { onNodeFinish = GotoCharge });
                            }
                            return false;
                        }
                        break;
                    }
                case EGoodsType.GOODS_CASH:
                    {
                        if (Bean<RoleMan>.Instance.Cash < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                DialogCreator.ShowYesNoMessageOverLockUI(
                                    Locale.L("ui.item.use.label.dialog.charge_vip.caption"),
                                    Locale.L("ui.common.tip.not.enough.cash"),
                                    Locale.L("ui.common.go.charge"),
                                    Locale.L("ui.common.button.cancel"),
                                    new UINodeEventListener { onNodeFinish = GotoCharge });
                            }
                            return false;
                        }
                        break;
                    }
                // This case behaves differently from the others: the buy dialog opens even when
                // prompt is false, multiplicator is not applied, and the case returns directly
                // instead of breaking. Example: a cost of 10 with 4 coins owned gives a
                // minBuyCount of 6.
                case EGoodsType.GOODS_SUMMON_COIN:
                    {
                        if (Bean<CurrencyMan>.Instance.GetCurrencyCount(EGoodsType.GOODS_SUMMON_COIN) < cost.cost_count)
                        {
                            long minBuyCount = cost.cost_count - Bean<CurrencyMan>.Instance.GetCurrencyCount(EGoodsType.GOODS_SUMMON_COIN);

                            CmdUniversal uc = new CmdUniversal(CmdID.CmdCommonBuyItem);

                            // The coins are sold through a hidden shop item set in currency
                            // config, and its fields are read without a null check, so that entry
                            // must exist. The price shown is the first real cost for a quantity of
                            // one, or null when there is none.
                            ConfShopHideItems shopHideItemsConf = Config.Get<ConfShopHideItems>(Config.currencyconst.summon_coin_hide_shop_id);
                            List<ConfCost> realyCosts = ShopMan.GetShopItemReallllllCosts(shopHideItemsConf.id, 1);
                            uc.Set("cost", realyCosts.Count > 0 ? realyCosts[0] : null);
                            uc.Set("defaultToggle", defaultToggleValue);
                            uc.Set("desc", Bean<ItemMan>.Instance.GetItemConf(shopHideItemsConf.bonus.bonus_id).Description1);
                            uc.Set("iconData", shopHideItemsConf.bonus);
                            uc.Set("itemId", shopHideItemsConf.id);
                            uc.Set("minBuyCount", minBuyCount);
                            uc.Set("ownedCount", Bean<CurrencyMan>.Instance.GetCurrencyCount(EGoodsType.GOODS_SUMMON_COIN));
                            // The command carries ShopMan's buy method together with the caller's
                            // onBuySuccess and applyToggleValue, for the dialog to use.
                            uc.Set<int, int, int, NetworkCommitTask>("onClickBuy", Bean<ShopMan>.Instance.BuyShopItemWithoutCommitAndForbidTrackerDisplay);
                            uc.Set<bool>("applyToggleValue", applyToggleValue);
                            uc.Set("onBuySuccess", onBuySuccess);
                            uc.Set("shopType", (int)shopHideItemsConf.type);

                            // Opening the dialog takes the place of the prompt. False is still
                            // returned because the coins are not owned yet.
                            Bean<UIMan>.Instance.NavigateShow(uc);
                            return false;
                        }
                        return true;
                    }
                // Spirit, stamina, money and skill point shortfalls open the ShopTool top-up for
                // that resource rather than the obtain-ways dialog.
                case EGoodsType.GOODS_SPIRIT:
                    {
                        if (Bean<RoleMan>.Instance.GetSpirit() < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShopTool.AddSpirit();
                            }
                            return false;
                        }
                        break;
                    }
                case EGoodsType.GOODS_STAMINA:
                    {
                        if (Bean<RoleMan>.Instance.GetStamina() < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShopTool.AddStamina();
                            }
                            return false;
                        }
                        break;
                    }
                case EGoodsType.GOODS_MONEY:
                    {
                        if (Bean<RoleMan>.Instance.Money < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShopTool.AddCoin();
                            }
                            return false;
                        }
                        break;
                    }
                // Item counts are summed over every bag type, so an item split across bags counts
                // in full: 2 in one bag and 3 in another give 5. Gem, treasure and equipment bags
                // are counted with GetCountUnEquipted, and all other bags with GetCount.
                case EGoodsType.GOODS_ITEM:
                    {
                        int allOwned = 0;
                        foreach (BagType it in System.Enum.GetValues(typeof(BagType)))
                        {
                            switch (it)
                            {
                                case BagType.GEM_PACK:
                                case BagType.TREASURE_PACK:
                                case BagType.EQUIPMENT_PACK:
                                    allOwned += Bean<ItemMan>.Instance.GetCountUnEquipted(it, cost.cost_id);
                                    break;
                                default:
                                    allOwned += Bean<ItemMan>.Instance.GetCount(it, cost.cost_id);
                                    break;
                            }
                        }
                        if (allOwned < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ItemTool.OpenItemInfoWithObtainWay(Config.Get<ConfItem>(cost.cost_id));
                            }
                            return false;
                        }
                        break;
                    }
                // Counts owned heroes with this config id. A shortfall opens that hero's info
                // dialog in its insufficient state.
                case EGoodsType.GOODS_HERO:
                    {
                        if (Bean<HeroMan>.Instance.GetHeroCountByCfgId(cost.cost_id) < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                HeroTool.OpenHeroInfoDialogWithInsufficientStatus(cost.cost_id);
                            }
                            return false;
                        }
                        break;
                    }
                // The role currencies from here on share one pattern: the balance is a field on
                // the role, and a shortfall with prompt set opens ShowCurrencyObtainWays for the
                // same goods type.
                case EGoodsType.GOODS_MYSTERIOUS_MONEY:
                    {
                        if (Bean<RoleMan>.Instance.GetRole().mysteriousMoney < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShowCurrencyObtainWays(cost.cost_type);
                            }
                            return false;
                        }
                        break;
                    }
                case EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY:
                    {
                        if (Bean<RoleMan>.Instance.GetRole().superWeaponMoney < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShowCurrencyObtainWays(cost.cost_type);
                            }
                            return false;
                        }
                        break;
                    }
                case EGoodsType.GOODS_STOCK_FUND:
                    {
                        if (Bean<RoleMan>.Instance.GetRole().stockFund < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShowCurrencyObtainWays(cost.cost_type);
                            }
                            return false;
                        }
                        break;
                    }
                case EGoodsType.GOODS_PET_COIN:
                    {
                        if (Bean<RoleMan>.Instance.GetRole().petCoin < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShowCurrencyObtainWays(cost.cost_type);
                            }
                            return false;
                        }
                        break;
                    }
                case EGoodsType.GOODS_ARENA_MONEY:
                    {
                        if (Bean<RoleMan>.Instance.GetRole().athleticsMoney < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShowCurrencyObtainWays(cost.cost_type);
                            }
                            return false;
                        }
                        break;
                    }
                case EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN:
                    {
                        if (Bean<RoleMan>.Instance.GetRole().eidolonActivationCoin < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShowCurrencyObtainWays(cost.cost_type);
                            }
                            return false;
                        }
                        break;
                    }
                case EGoodsType.GOODS_FACTION_MONEY:
                    {
                        if (Bean<RoleMan>.Instance.GetRole().factionMoney < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShowCurrencyObtainWays(cost.cost_type);
                            }
                            return false;
                            }
                            break;
                        }
                case EGoodsType.GOODS_HONOUR_POINT:
                {
                    if (Bean<RoleMan>.Instance.GetRole().crossServerBattleHonor < cost.cost_count * multiplicator)
                    {
                        if (prompt)
                        {
                            ShowCurrencyObtainWays(cost.cost_type);
                        }
                        return false;
                    }
                    break;
                        }
                case EGoodsType.GOODS_TOWER_MONEY:
                    {
                        if (Bean<RoleMan>.Instance.GetRole().towerMoney < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShowCurrencyObtainWays(cost.cost_type);
                            }
                            return false;
                        }
                        break;
                    }
                case EGoodsType.GOODS_SKILL_POINT:
                    {
                        if (Bean<RoleMan>.Instance.GetSkillPoint() < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShopTool.AddSkillPoint();
                            }
                            return false;
                        }
                        break;
                    }
                // Faction tech points are read from RoleMan directly rather than from the role
                // object, but a shortfall is prompted the same way as for the role currencies
                // above.
                case EGoodsType.GOODS_FACTION_TECH_POINT:
                    {
                        if (Bean<RoleMan>.Instance.FactionTechPoint < cost.cost_count * multiplicator)
                        {
                            if (prompt)
                            {
                                ShowCurrencyObtainWays(cost.cost_type);
                            }
                            return false;
                        }
                        break;
                    }         
            }
            // Reached after a break, which means the balance covered the cost, or when cost_type
            // has no case in the switch.
            return true;
        }

        /// <summary>
        /// Shows the insufficient text. When IsAppStore is true, only a confirm button is offered
        /// and nothing opens afterwards. Otherwise the dialog offers to go charging, and the answer
        /// is handled by GotoVip.
        /// </summary>
        static void InsufficientBuyCount(string content)
        {
            if (Bean<ServerMan>.Instance.IsAppStore())
            {
                DialogCreator.ShowYesMessageOverLockUI(
                               content,
                               Locale.L("ui.dialog.common.button.confirm"),
                               (System.Action)null);
            }
            else
            {
                DialogCreator.ShowYesNoMessageOverLockUI(
                             Locale.L("ui.item.use.label.dialog.charge_vip.caption"),
                             content,
                             Locale.L("ui.common.go.charge"),
                             Locale.L("ui.dialog.common.button.cancel"),
                             new UINodeEventListener { onNodeFinish = GotoVip });
            }
        }

        static void GotoVip(UINodeEvent evt)
        {
            // A null event is treated as the player declining.
            bool response = evt == null ? false : evt.BoolenParam;
            if (response)
            {
                if (OnJumpComfirmCallBack != null) OnJumpComfirmCallBack();
                // The view type is set before navigating, so the VIP screen opens on its charge
                // view at the tab for the player's current VIP level.
                Bean<VIPMan>.Instance.CurView = VIPMan.ViewType.Charge;
                Bean<UIMan>.Instance.NavigateShow(
                    new GUIVIPMain.Cmd
                    {
                        level_tab = Bean<VIPMan>.Instance.GetVIPLevel(),
                    });
            }
        }

        static void GotoCharge(UINodeEvent evt)
        {
            bool response = evt == null ? false : evt.BoolenParam;
            if (response)
            {
                // The buy-times dialog is hidden first, before the callback runs and the charge
                // view is opened on top.
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdCommonShopBuyTimes);
                if( OnJumpComfirmCallBack != null) OnJumpComfirmCallBack();
                VipUITool.OpenVIPChargeView();
            }
        }
    }
}
