/*
 * Shop window that lists the items of the shop type in its Cmd. The tabs of that shop and then of
 * each of its sub-shops are laid out in order across a fixed row of tab buttons. dicTabInfos maps
 * each button index to a shop type and a tab index inside that shop. SetTabInfoes fills that map
 * before OnRefreshShop loads the items for cmd.pageTab, and GetShowType reads it so refresh
 * counts, costs and timers follow the selected tab. OnShow subscribes to the ShopMan refresh
 * events and to divorce events; OnHide and OnBeforeDestroy unsubscribe. Each refresh event redraws
 * the list, timer, costs, currency bar, tabs and extra costs.
 */
using CALTAVIA.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CALTAVIA.Game
{

    public class GUIShopNew : GUIWindow
    {
        public UIList list;
        public GUICountdownLabel time_label;
        public Transform refresh_nev;

        public Collider refresh_btn;
        public Collider upgrade_btn;
        public GameObject upgrade_btn_hint;

        public GUIShopTabButton[] tabs;
        public UILabel refresh_desc;

        public UITexture icon_hero;

        public UILabel[] extra_cost_name;
        public UISprite[] extra_cost_icon;

        public UILabel[] extra_cost_has_count;

        public UILabel remain_refresh_count;

        public UIUnifiedIcon cost_item_icon;
        public UIUnifiedIcon owned_cost_item_icon;

        public GameObject tutorialArea1;
        public GameObject tutorialArea2;

        /// <summary>
        /// Window state: shopType is set by whoever opens the window, and pageTab is the index of
        /// the selected button in tabs, not a tab index inside a shop. ChangeTab writes pageTab;
        /// the refresh methods read both through GetCmd.
        /// </summary>
        public class Cmd : CmdBase
        {
            public ConfShopConst.ShopType shopType = ConfShopConst.ShopType.SHOP_TYPE_NONE;
            public int pageTab = 0;

            public Cmd()
                : base(CmdID.CmdShopNewContents)
            {

            }
        }


        /// <summary>
        /// Command for the shared currency bar. It starts with the mystery-and-cash layout, and
        /// RefreshCommonCurrency swaps in actionDict's layout for the current main shop type.
        /// </summary>
        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {

            public CmdCommonCurrency()
                : base(CmdID.CmdShopNewCommonCurrency)
            {
                info = GUICommonCurrency.LayoutMysteryAndCash;
            }
        }

        /// <summary>
        /// Currency bar layout for each shop type, keyed with ShopMan.shopTypeComparer. For a type
        /// missing here, RefreshCommonCurrency logs an error and leaves the bar as it was.
        /// </summary>
        readonly Dictionary<ConfShopConst.ShopType, GUICommonCurrency.InfoItem[]> actionDict = new Dictionary<ConfShopConst.ShopType,
            GUICommonCurrency.InfoItem[]>(ShopMan.shopTypeComparer);

        /// <summary>
        /// Links one tab button to a shop type and realTab, the index into that shop's tab_names.
        /// realTab differs from the button index once sub-shop tabs follow the main shop's tabs.
        /// </summary>
        private class TabInfo
        {
            public int realTab;//真实的Tab
            public ConfShopConst.ShopType shopType; 
        }
        /// <summary>
        /// Keyed by button index from 0 to tabs.Length - 1. Entries are created once in OnInit and
        /// overwritten by SetTabInfoes on each refresh. Slots beyond the configured tabs keep their
        /// earlier values.
        /// </summary>
        Dictionary<int, TabInfo> dicTabInfos = new Dictionary<int, TabInfo>();

        protected override void OnInit()
        {
            InitView();
            InitEventHandler();

            // One TabInfo per button is created up front so SetTabInfo, SetShopTabs and ChangeTab
            // can index dicTabInfos directly.
            for (int i = 0; i < tabs.Length; i++)
            {
                dicTabInfos.Add(i, new TabInfo());
            }
        }

        void InitView()
        {
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS] = GUICommonCurrency.LayoutMysteryAndCash;
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_ARENA] = GUICommonCurrency.LayoutArenaMoneyAndCash;
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_HERO_TRIAL] = GUICommonCurrency.LayoutCrossServerAndCash;
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_CROSS_SERVER_BATTLE] = GUICommonCurrency.LayoutCrossServerAndCash;
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_TOWER] = GUICommonCurrency.LayoutTowerMoneyAndCash;
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_FACTION] = GUICommonCurrency.LayoutFactionMoneyAndCash;
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_LIMITED] = GUICommonCurrency.LayoutDefault;
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_ITEM] = GUICommonCurrency.LayoutCash;
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_CHESS] = GUICommonCurrency.LayoutDefault;
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_AWARD_3] = GUICommonCurrency.LayoutTournamentCurrency;
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_PET] = GUICommonCurrency.LayoutPetShop;
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_WEDDING] = GUICommonCurrency.LayoutDefault;
            actionDict[ConfShopConst.ShopType.SHOP_TYPE_HOMELAND] = GUICommonCurrency.LayoutDefault;
        }

        void InitEventHandler()
        {
            refresh_btn.OnClick(OnClickRefresh);
            upgrade_btn.OnClick(OnUpgradeClick);

            for (int i = 0; i < tabs.Length; ++i)
            {
                // Each lambda captures its own local copy of the button's configured tab value,
                // which ChangeTab stores as pageTab; the loop index i itself is not used.
                int tab = tabs[i].tab;
                tabs[i].OnClick(() => ChangeTab(tab));
            }

            // When the countdown expires, only the refresh button, description and timer are
            // redrawn; the item list is not reloaded here.
            time_label.TimeDue += (object sender, EventArgs e) => OnRefreshTimeNev();
        }

        /// <summary>
        /// Returns the main shop type from the Cmd whatever tab is selected, unlike GetShowType,
        /// which follows the selected tab.
        /// </summary>
        private ConfShopConst.ShopType GetCurrShopType()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null)
            {
                return ConfShopConst.ShopType.SHOP_TYPE_NONE;
            }

            return cmd.shopType;
        }

        private void OnUpgradeClick()
        {
            if (GetCurrShopType() == ConfShopConst.ShopType.SHOP_TYPE_HOMELAND)
            {
                VirtualLuaMan.Instance.CallStaticLuaFunc("CALTAVIA.HomeLandBuildingMan", "BlackShopUpgrade");
            }
        }

        /// <summary>
        /// Selecting a different tab runs OnRefresh, which reloads items and toggles for the new
        /// pageTab. Clicking the already selected tab only reapplies the toggle states through
        /// EnableTab. In both cases the tab's hint is then cleared.
        /// </summary>
        private void ChangeTab(int tab)
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null)
            {
                return;
            }


            //setting hint
            if (cmd.pageTab != tab)
            {
                cmd.pageTab = tab;
                OnRefresh();
            }
            else
            {
                //做一次多态操作。重载tab变化
                EnableTab();
            }

            if (dicTabInfos.ContainsKey(cmd.pageTab))
            {
                // The hint flag is stored per shop type and realTab in local settings and written
                // out by SaveLocal, so it stays cleared the next time the window opens.
                Bean<SettingsMan>.Instance.dataSaveLocal.ShopHint.SetHintUnshow(dicTabInfos[cmd.pageTab].shopType, dicTabInfos[cmd.pageTab].realTab);
                tabs[cmd.pageTab].SetHint(false);
                Bean<SettingsMan>.Instance.SaveLocal();
            }
        }

        /// <summary>
        /// Gives the shop type behind the selected button. Example: a main shop with 2 tabs and one
        /// sub-shop with 1 tab fills buttons 0 and 1 with the main type and button 2 with the
        /// sub-shop type, so pageTab 2 returns the sub-shop type. Without a map entry it falls back
        /// to cmd.shopType.
        /// </summary>
        ConfShopConst.ShopType GetShowType()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null)
            {
                return ConfShopConst.ShopType.SHOP_TYPE_NONE;
            }

            return dicTabInfos.ContainsKey(cmd.pageTab) ? dicTabInfos[cmd.pageTab].shopType : cmd.shopType;
        }

        /// <summary>
        /// Manual refresh in three steps. It stops if the shop has no refresh_costs or the
        /// purchased refresh count has reached the limit. If the player holds enough of the prior
        /// cost item, it refreshes directly. Otherwise the regular cost goes through
        /// CheckCostAndCondition and the refresh is requested only if that check passes.
        /// </summary>
        void OnClickRefresh()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null)
            {
                LogMan.Warning("GUIShopNew cmd is null~!");
                return;
            }

            ConfShopConst.ShopType shopType = GetShowType();
            //不能超过可用最大刷新次数
            int refreshTimesOfBought = Bean<ShopMan>.Instance.GetShopRefreshedTime(shopType);
            var shop = Bean<ShopMan>.Instance.GetShopConstByType(shopType);
            if (shop != null && shop.refresh_costs.Length > 0)
            {
                // Example: with 3 refreshes available and 3 already bought, 3 >= 3 blocks the
                // refresh and shows the VIP privilege prompt instead.
                if (refreshTimesOfBought >= ShopMan.GetAvailableShopRefreshCount(shopType))
                {
                    int vipLv = Bean<VIPMan>.Instance.GetMoreShopRefreshPrivilegesLevel(shopType);
                    CostOrConditionCheckTool.CheckVipShopRefreshPrivilege(shopType, 
                        Locale.L("ui_shop_refresh_count_vip_insufficient",vipLv.ToString()),
                        Locale.L("shop_refreshed_failed1"));
                    return;
                }
            }
            else
            {
                LogMan.Crash("@策划，神秘商店刷新配置为空！");
                return;
            }

            //验证消费
            ConfShopConst.RefershCost cost = Bean<ShopMan>.Instance.GetManuallyShopRefreshCost(shopType);
            if (cost != null)
            {
                //优先使用用作消费的道具
                ConfShopConst.RefershCost priorCost = ShopMan.GetPriorCostToRefresh(shop.shop_type);
                // The prior cost belongs to shop.shop_type, the type of the selected tab's config.
                // When the player holds enough of that item, the regular cost is not checked.
                if (priorCost != null)
                {
                    var ownCount = Bean<ItemMan>.Instance.GetItemCountByID(priorCost.cost_id);
                    //如果道具满足条件
                    if (ownCount >= priorCost.cost_count)
                    {
                        //直接刷新
                        Bean<ShopMan>.Instance.RefreshShop((int)shopType,
                            (int)ConfShopConst.RefershType.REFRESH_TYPE_HAND);
                        return;
                    }
                }
                if (CostOrConditionCheckTool.CheckCostAndCondition(ConfCost.NewConfCost(cost.cost_type, cost.cost_count, cost.cost_id),
                    true))
                {
                    Bean<ShopMan>.Instance.RefreshShop((int)shopType,
                            (int)ConfShopConst.RefershType.REFRESH_TYPE_HAND);
                }
            }
        }

        /// <summary>
        /// Acts only when the currency bar's command exists. It uses cmd.shopType, so the layout
        /// follows the main shop even while a sub-shop tab is selected.
        /// </summary>
        private void RefreshCommonCurrency()
        {
            CmdCommonCurrency cmdCurrency =
                Bean<UIMan>.Instance.architectureMan.GetCmd<CmdCommonCurrency>(CmdID.CmdShopNewCommonCurrency);
            if (cmdCurrency != null)
            {
                Cmd cmd = this.GetCmd<Cmd>();
                ConfShopConst.ShopType shopType = cmd.shopType;
                if (!actionDict.ContainsKey(shopType))
                {
                    LogMan.Error("New shop Type:{0}, not set in common currency!", shopType);
                    return;
                }

                Bean<UIMan>.Instance.UpdateCmd<CmdCommonCurrency>(x =>
                {
                    x.info = actionDict[shopType];
                });
            }
        }

        /// <summary>
        /// Handler for ShopMan.OnShopRefresh: shows the success message, then redraws. The
        /// automatic refresh handler below redraws without a message.
        /// </summary>
        void OnClickRefresh(bool scroll)
        {
            UIUtils.ShowSystemNormalMessage(Locale.L("shop_refreshed_success"));
            OnRefreshShop(scroll);
        }

        private void OnRefreshAuto(bool scroll)
        {
            OnRefreshShop(scroll);
        }

        /// <summary>
        /// Subscribing here and unsubscribing in OnHide means refresh events reach the window only
        /// while it is shown.
        /// </summary>
        protected override void OnShow()
        {
            base.OnShow();
            MessengerOperator(true);

            //处理小屋黑商的升级按钮
            if (GetCurrShopType() == ConfShopConst.ShopType.SHOP_TYPE_HOMELAND)
            {
                upgrade_btn.SetActiveEx(true);
            }
            else
            {
                upgrade_btn.SetActiveEx(false); //非小屋黑商，都不显示升级按钮
            }
        }

        /// <summary>
        /// Besides unsubscribing, marks the main shop's configured hero icon asset for unloading
        /// when the window hides.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();

            MessengerOperator(false);

            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null)
                return;
            var shopFinalCfg = Bean<ShopMan>.Instance.GetShopConstByType(cmd.shopType);
            if (shopFinalCfg != null && !string.IsNullOrEmpty(shopFinalCfg.icon_hero))
            {
                ResourceManAsync.Instance.MarkUnloadMainAndDependent(shopFinalCfg.icon_hero);
            }
        }

        /// <summary>
        /// Unsubscribes again before destruction. Removing a delegate that is not subscribed is a
        /// no-op for C# events, so this is harmless after OnHide.
        /// </summary>
        protected override void OnBeforeDestroy()
        {
            base.OnBeforeDestroy();
            MessengerOperator(false);
        }

        void MessengerOperator(bool addOrRemove)
        {
            if (addOrRemove)
            {
                Bean<ShopMan>.Instance.OnShopRefresh += OnClickRefresh;
                Bean<ShopMan>.Instance.OnShopRefreshAuto += OnRefreshAuto;
                WeddingTool.OnWeddingDivorce += OnDivorce;
            }
            else
            {
                Bean<ShopMan>.Instance.OnShopRefresh -= OnClickRefresh;
                Bean<ShopMan>.Instance.OnShopRefreshAuto -= OnRefreshAuto;
                WeddingTool.OnWeddingDivorce -= OnDivorce;
            }
        }

        /// <summary>
        /// Closes the window after a divorce event only if it is showing the wedding shop and the
        /// player is no longer married.
        /// </summary>
        private void OnDivorce()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd != null)
            {
                if (cmd.shopType == ConfShopConst.ShopType.SHOP_TYPE_WEDDING)
                {
                    if (!WeddingTool.IsMarried())
                    {
                        FinishParent(null, false);
                    }
                }
            }
        }

        /// <summary>
        /// Redraws with scroll true, then schedules the tutorial check 0.1 seconds later using the
        /// cmd read now. For the mysterious shop, the generic "PanelShopShow" step is tried only if
        /// the forced mysterious-shop tutorial did not trigger.
        /// </summary>
        protected override void OnRefresh()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null) return;

            OnRefreshShop(true);

            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (cmd.shopType == ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS)
                {
                    if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_MYSTERIOUS_SHOP))
                        Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelShopShow");
                }
                else
                {
                    Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelShopShow");
                }

            }, true);


        }

        /// <summary>
        /// Writes the shop type and realTab 0, 1, … into consecutive button slots from beginIndex
        /// and returns the next free slot. It stops at the shop's tab count or the last button.
        /// Example: 3 tab_names, beginIndex 2 and 4 buttons fill slots 2 and 3 with realTab 0 and
        /// 1, then return 4. It returns 0 when the type has no config.
        /// </summary>
        private int SetTabInfo(ConfShopConst.ShopType type, int beginIndex)
        {
            var shopConst = Bean<ShopMan>.Instance.GetShopConstByType(type);
            if (shopConst == null)
                return 0;

            int tabCount = shopConst.tab_names == null ? 0 : shopConst.tab_names.Length;
            for (int i = 0; i < tabCount && beginIndex < tabs.Length; i++, beginIndex++)
            {
                dicTabInfos[beginIndex].realTab = i;
                dicTabInfos[beginIndex].shopType = type;
            }
            return beginIndex;
        }

        /// <summary>
        /// Walks the main shop first, then the sub-shops in GetSubShopTypes order.
        /// OnRefreshShopTabs walks the same order, so button labels and the items loaded for a
        /// button stay in step.
        /// </summary>
        void SetTabInfoes()
        {
            Cmd cmd = GetCmd<Cmd>();
            var shopConst = Bean<ShopMan>.Instance.GetShopConstByType(cmd.shopType);
            if (shopConst == null)
            {
                return;
            }

            int index = 0;
            index = SetTabInfo(cmd.shopType, index);

            List<ConfShopConst.ShopType> subShopTypes = Bean<ShopMan>.Instance.GetSubShopTypes(cmd.shopType);
            for (int i = 0; subShopTypes != null && i < subShopTypes.Count; i++)
                index = SetTabInfo(subShopTypes[i], index);

            if (index > tabs.Length)
                LogMan.Error("Tab Count is to0 many to show~!~!~!");
        }

        /// <summary>
        /// Central redraw. SetTabInfoes must run before the item lookup, because items are fetched
        /// by the shop type and realTab stored for pageTab. Mysterious shop items keep the order
        /// ShopMan returns; the others are sorted with SortMan's shop item comparer.
        /// </summary>
        void OnRefreshShop(bool scroll)
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null) return;

            SetTabInfoes();

            var shopConst = Bean<ShopMan>.Instance.GetShopConstByType(cmd.shopType);
            if (shopConst != null)
            {
                //更新商店类型名称
                var data = Bean<UIMan>.Instance.GetCmd<GUICommonCurrency.Cmd>(CmdID.CmdShopNewCommonCurrency);
                if (data != null)
                {
                    GUICommonCurrency shopwinNew = Bean<UIMan>.Instance.GetWindow<GUICommonCurrency>(WindowID.WinCommonCurrency);
                    shopwinNew.RefreshInfoTitle(Locale.L(shopConst.name));
                }
            }

            var items = Bean<ShopMan>.Instance.GetShopItems(dicTabInfos[cmd.pageTab].shopType, dicTabInfos[cmd.pageTab].realTab);
            if (cmd.shopType != ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS)
                items.Sort(Bean<SortMan>.Instance.ShopItemsComp);
            else
                LogMan.Log(string.Format("SHOP_TYPE_MYSTERIOUS's item count = {0}",items.Count.ToString()));

            // A new provider is built on each refresh, and scroll is passed through to the list.
            var provider = new ListProvider(items);
            list.SetData(provider, scroll);

            //小屋黑市升级按钮提示处理
            if(GetCurrShopType() == ConfShopConst.ShopType.SHOP_TYPE_HOMELAND)
            {
                bool showHint = VirtualLuaMan.Instance.CallStaticLuaFuncAndReturnBoolean("CALTAVIA.HomeLandBuildingMan", "IsBuildingLevelUpIndicator", HomeLandBuildingType.BlackShop);
                upgrade_btn_hint.SetActiveEx(showHint);
            }

            // These redraw the timer, refresh cost, currency bar and tab buttons. EnableTab then
            // resets the toggles to pageTab, and the extra cost slots are redrawn last.
            OnRefreshTimeNev();
            RefreshCostItem();
            RefreshCommonCurrency();
            OnRefreshShopTabs();
            EnableTab();
            OnRefreshExtraCost();

            //另外，还需检查一下是否处于开启时间
            Bean<ShopMan>.Instance.CheckShopOpen();
        }

        void OnLoadBody(UnityEngine.Object texture)
        {
            icon_hero.mainTexture = texture as Texture2D;
        }

        /// <summary>
        /// Shows refreshes left, clamped at zero: 2 available and 5 bought shows 0, not -3. When
        /// the cost is an item, the owned icon shows how many of that item the player has.
        /// Otherwise, if the shop allows a prior cost item, the cost icon switches to that item
        /// when the player holds enough of it, and the owned icon shows its count.
        /// </summary>
        void RefreshCostItem()
        {
            ConfShopConst.ShopType shopType = GetShowType();

            //刷新刷新次数标题
            int refreshTimesOfBought = Bean<ShopMan>.Instance.GetShopRefreshedTime(shopType);
            var shop = Bean<ShopMan>.Instance.GetShopConstByType(shopType);
            int availableTimes =  ShopMan.GetAvailableShopRefreshCount(shopType);
            remain_refresh_count.SetTextEx(Locale.L("ui_shop_remainning_refresh_count",  
                Mathf.Clamp(availableTimes - refreshTimesOfBought, 0, Int32.MaxValue).ToString()));

            if (shop != null && shop.refresh_costs != null && shop.refresh_costs.Length > 0)
            {
                //刷新刷新需要的金钱数量
                ConfShopConst.RefershCost cost = Bean<ShopMan>.Instance.GetManuallyShopRefreshCost(shopType);
                cost_item_icon.ShowEx(
                    ConfCost.NewConfCost(cost.cost_type, cost.cost_count, cost.cost_id));
                if (cost.cost_type == EGoodsType.GOODS_ITEM)
                {
                    owned_cost_item_icon.SetActiveEx(true);

                    owned_cost_item_icon.ShowEx(
                        ConfCost.NewConfCost(cost.cost_type,
                            Bean<ItemMan>.Instance.GetItemCountByID(cost.cost_id), cost.cost_id));
                }
                else
                {
                    if (ShopMan.CanUsePriorCostToRefresh(shop.shop_type))
                    {
                        ConfShopConst.RefershCost priorCost = ShopMan.GetPriorCostToRefresh(shop.shop_type);
                        if (priorCost != null)
                        {
                            owned_cost_item_icon.SetActiveEx(true);

                            //用于降低需求的道具数量
                            int ownCount = Bean<ItemMan>.Instance.GetItemCountByID(priorCost.cost_id);
                            if (ownCount >= priorCost.cost_count)
                                cost_item_icon.ShowEx(
                                    ConfCost.NewConfCost(priorCost.cost_type, priorCost.cost_count, priorCost.cost_id));

                            owned_cost_item_icon.ShowEx(
                                ConfCost.NewConfCost(priorCost.cost_type,
                                    Bean<ItemMan>.Instance.GetItemCountByID(priorCost.cost_id), priorCost.cost_id));
                        }
                        else
                        {
                            owned_cost_item_icon.SetActiveEx(false);
                        }
                    }
                    else
                    {
                        owned_cost_item_icon.SetActiveEx(false);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the refresh button only when the selected tab's shop allows manual refresh. Shops
        /// with multiple refresh times count down in ticks to the next refresh. Other shops show
        /// their first configured refresh time as idle text and stop the timer. With no refresh
        /// times, the description and timer are hidden.
        /// </summary>
        void OnRefreshTimeNev()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null) return;

            ConfShopConst.ShopType type = GetShowType();
            refresh_nev.SetActiveEx(ShopMan.CanShopRefreshManually(type));
            refresh_desc.SetActiveEx(true);
            time_label.SetActiveEx(true);
            if (Bean<ShopMan>.Instance.IsMutiRefreshTimesShop(type))
            {
                Bean<ShopMan>.Instance.isMysteriousShopActives = false;
                long ticks = Bean<ShopMan>.Instance.GetDiffWithNextRefreshTime(type);
                time_label.On = true;
                time_label.Begin(ticks);
                refresh_desc.SetTextEx(Locale.L("shop_refresh_desc_2"));
            }
            else
            {
                refresh_desc.SetTextEx(Locale.L("shop_refresh_desc_1"));
                string[] refreshTimes = Bean<ShopMan>.Instance.GetRefreshTimes(type);
                if (refreshTimes != null && refreshTimes.Length > 0)
                {
                    time_label.SetIdleText(Locale.GetLocalizedTime(refreshTimes[0]));
                    time_label.End();
                }
                else
                {
                    refresh_desc.SetActiveEx(false);
                    time_label.SetActiveEx(false);
                }
            }
        }

        /// <summary>
        /// Visual counterpart of SetTabInfo: it activates and labels buttons in the same order and
        /// sets each hint dot from the saved flag for that button's shop type and realTab. It
        /// relies on SetTabInfoes having filled dicTabInfos earlier in the same refresh.
        /// </summary>
        int SetShopTabs(ConfShopConst.ShopType type, int beginIndex)
        {
            var shop = Bean<ShopMan>.Instance.GetShopConstByType(type);
            if (shop == null)
                return 0;

            int tabCount = shop.tab_names == null ? 0 : shop.tab_names.Length;
            Cmd cmd = GetCmd<Cmd>();
            for (int i = 0; i < tabCount && beginIndex < tabs.Length; i++, beginIndex++)
            {
                tabs[beginIndex].gameObject.SetActiveEx(true);
                tabs[beginIndex].SetText(Locale.L(shop.tab_names[i]));

                if (dicTabInfos[beginIndex] != null)
                tabs[beginIndex].SetHint(
                    Bean<SettingsMan>.Instance.dataSaveLocal.ShopHint.DoesShopNeedHint(dicTabInfos[beginIndex].shopType, dicTabInfos[beginIndex].realTab));
            }
            return beginIndex;
        }

        void OnRefreshShopTabs()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null || cmd.shopType == ConfShopConst.ShopType.SHOP_TYPE_NONE) return;

            int index = 0;
            index = SetShopTabs(cmd.shopType, index);

            List<ConfShopConst.ShopType> subShopTypes = Bean<ShopMan>.Instance.GetSubShopTypes(cmd.shopType);
            for (int i = 0; subShopTypes != null && i < subShopTypes.Count; i++)
                index = SetShopTabs(subShopTypes[i], index);

            // Buttons past the last configured tab are hidden.
            for (int i = index; i < tabs.Length; i++)
                tabs[i].gameObject.SetActiveEx(false);
        }

        /// <summary>
        /// Fills one extra cost slot. An item cost uses the item config's coloured name, icon and
        /// inventory count; any other cost type is looked up as a currency. If neither config is
        /// found, the slot stays hidden as OnRefreshExtraCost left it.
        /// </summary>
        void RefreshExtraConst(ConfCost cost, UISprite icon, UILabel name, UILabel count)
        {
            if (cost.cost_type == EGoodsType.GOODS_ITEM)
            {
                ConfItem confItem = Config.Get<ConfItem>(cost.cost_id, true);
                if (confItem != null)
                {
                    name.gameObject.SetActiveEx(true);
                    icon.gameObject.SetActiveEx(true);
                    count.gameObject.SetActiveEx(true);

                    name.SetTextEx(confItem.NameWithColor);
                    icon.SetSpriteEx(confItem.icon_path);
                    
                    count.SetTextEx(Bean<ItemMan>.Instance.GetItemCountByID(confItem.id));
                }
            }
            else
            {
                ConfCurrency confCurrency = Bean<CurrencyMan>.Instance.GetCurrencyConfig(cost.cost_type, true);
                if (confCurrency != null)
                {
                    name.gameObject.SetActiveEx(true);
                    icon.gameObject.SetActiveEx(true);
                    count.gameObject.SetActiveEx(true);

                    name.SetTextEx(Bean<CurrencyMan>.Instance.GetCurrencyName(confCurrency.type));
                    icon.SetSpriteEx(confCurrency.icon_path);

                    count.SetTextEx(Bean<CurrencyMan>.Instance.GetCurrencyCount(confCurrency.type));
                }
                else
                {
                    LogMan.DebugLog("@策划，商店配置的额外消耗的物品既不是道具也不是货币");
                }
            }
        }

        void OnRefreshExtraCost()
        {
            Cmd cmd = GetCmd<Cmd>();
            if (cmd == null)
            {
                return;
            }

            var shopType = cmd.shopType;
            var shopConf = Bean<ShopMan>.Instance.GetShopConstByType(shopType);
            // Both slots are hidden first, so a shop with fewer extra costs does not keep values
            // from the previous shop.
            for (int i = 0; i < 2; i++)
            {
                extra_cost_name[i].gameObject.SetActiveEx(false);
                extra_cost_icon[i].gameObject.SetActiveEx(false);
                extra_cost_has_count[i].gameObject.SetActiveEx(false);
            }

            if (shopConf != null && shopConf.extra_costs != null && shopConf.extra_costs.Length > 0)
            {
                // At most two extra costs are shown; any further entries in extra_costs are
                // ignored.
                for (int i = 0; i < shopConf.extra_costs.Length && i < 2; i++)
                    RefreshExtraConst(shopConf.extra_costs[i],
                        extra_cost_icon[i], extra_cost_name[i], extra_cost_has_count[i]);
            }
        }

        /// <summary>
        /// Turns on the UIToggle of the button at pageTab and turns off every other button's
        /// toggle.
        /// </summary>
        void EnableTab()
        {
            var cmd = this.GetCmd<Cmd>();
            if (cmd == null) return;

            // 将cmd.pageTab之前的tab全部置为非激活态
            for (int i = 0; i < cmd.pageTab; ++i)
                tabs[i].GetComponent<UIToggle>().value = false;

            // 将cmd.pageTab置为激活态
            tabs[cmd.pageTab].GetComponent<UIToggle>().value = true;

            // 将cmd.pageTab之后的tab全部置为非激活态
            for (int i = cmd.pageTab + 1; i < tabs.Length; ++i)
                tabs[i].GetComponent<UIToggle>().value = false;
        }

        /// <summary>
        /// Lets the tutorial find UI targets by alias. It returns null for an unknown alias, an
        /// out-of-range tab index or an empty list.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "IntroduceArea1") return tutorialArea1;
            else if (buttonAlias == "IntroduceArea2") return tutorialArea2;
            else if (buttonAlias == "IntroduceTab")
            {
                if (param > -1 && tabs.Length > param)
                {
                    return tabs[param].gameObject;
                }
            }
            else if (buttonAlias == "ClickTab")
            {
                if (param > -1 && tabs.Length > param)
                {
                    return tabs[param].gameObject;
                }
            }
            else if (buttonAlias == "ClickFirstShopItem")
            {
                var item = list.ItemAt(0) as GUIShopItemNew;
                if (item != null)
                {
                    return item.gameObject;
                }
            }
            else if (buttonAlias == "WholeUI")
            {
                return this.gameObject;
            }
            return null;
        }

        /// <summary>
        /// Runs tutorial steps as real input would: "ClickTab" passes the button's configured tab
        /// value to ChangeTab, and "ClickFirstShopItem" triggers the first list item's click
        /// handler.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickTab")
            {
                if (param > -1 && tabs.Length > param)
                {
                    int tab = tabs[param].tab;
                    ChangeTab(tab);
                }
            }
            else if (buttonAlias == "ClickFirstShopItem")
            {
                GUIShopItemNew item = list.ItemAt(0) as GUIShopItemNew;
                if (item != null)
                {
                    item.OnCollicked();
                }
            }
        }

    }

}
