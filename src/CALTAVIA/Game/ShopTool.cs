/*
 * Opens shop screens and purchase dialogs and checks costs before buying. OpenShop works out which
 * shop and tab to show from the visible shops, whether the shop exists or can be opened, the tab
 * range and the faction shop building. The Add* helpers either hand off to a supplement dumper or
 * open a shop-item buy GUI. The buy paths check costs through CostOrConditionCheckTool before
 * calling ShopMan.BuyShopItem. When the purchase limit is used up, a VIP prompt is shown instead.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public static class ShopTool
    {
        public static void OpenShop(ConfShopConst.ShopType type, int tab = 0)
        {
            // With no visible shop at all, it only logs a message and opens nothing.
            var _list = Bean<ShopMan>.Instance.GetAllCanShowShops();

            if (_list.Count == 0)
            {
                Debug.Log(Locale.L("shop_has_no_shop"));
                return;
            }

            ConfShopConst.ShopType _showType = _list[0].shop_type;
            int _showTab = 0;

            var _shopcon = Bean<ShopMan>.Instance.GetShopConstByType(type);

            // A shop that does not exist can still be shown if its config passes CanOpenShop. Its
            // tab stays 0.
            if (!Bean<ShopMan>.Instance.IsShopExist((int)type))
            {
                if(!Bean<ShopMan>.Instance.CanOpenShop(_shopcon))
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("shop_not_open"));
                    return;
                }
                _showType = type;
            }
            else
            {
                // The tab count comes from tab_names, and a null array counts as zero tabs.
                int _tabCnt = _shopcon.tab_names == null ? 0 : _shopcon.tab_names.Length;
                if (tab != 0)
                {
                    // An out-of-range tab shows an error but still opens the shop, on tab 0. For
                    // example, with 3 tabs a request for tab 3 shows the error and opens tab 0.
                    if (tab >= _tabCnt)
                    {
                        UIUtils.ShowSystemErrorMessage(Locale.L("shop_has_no_tab"));
                        _showType = type;
                        _showTab = 0;
                    }
                    else
                    {
                        _showType = type;
                        _showTab = tab;
                    }
                }
                else
                {
                    _showType = type;
                    _showTab = tab;
                }

            }

            // The faction shop check runs after the tab is chosen and blocks opening while the
            // shop building level is not above zero.
            if(type == ConfShopConst.ShopType.SHOP_TYPE_FACTION)
            {
                int shopFacilityLevel =  Bean<LocalUserFactionMan>.Instance.GetFacilityLevel(FactionFacilityType.Shop);
                if(!(shopFacilityLevel > 0))
                {//还没有商店建筑   
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui_shop_faction_building_need_levelup"));
                    return;
                }
                
            }

            Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIShopNew.Cmd() { shopType = _showType, pageTab = _showTab });
        }

        /// <summary>
        /// Comparison for sorting by ascending id. It returns the id difference, so its sign gives
        /// the order.
        /// </summary>
        public static int ShopItemComp(ConfShopItem l, ConfShopItem r)
        {
            return l.id - r.id;
        }

        public static void AddStamina(bool notEnough = false)
        {
            var dumper = new StaminaSupplementItemDumper();
            dumper.TrySale(notEnough);
        }

        public static void AddSpirit(bool notEnough = false)
        {
            var dumper = new SpiritSupplementItemDumper();
            dumper.TrySale(notEnough);
        }

        public static void AddCoin(bool notEnough = false)
        {
            var dumper = new MoneySupplementItemDumper();
            dumper.TrySale(notEnough);
        }

        public static void AddSkillPoint(bool notEnough = false)
        {
            ShowBuyShopItemGUI(Config.heroconst.skill_point_shop_id);
        }

        /// <summary>
        /// A missing shop item returns silently, and a null bonus is logged. The price is for one
        /// unit and is charged as cash. The confirm dialog shows the bonus count.
        /// </summary>
        public static void AddChatEnergy(bool notEnough = false)
        {
            int id = Config.chatconst.chat_energy_shop_id;
            var item = Config.Get<ConfShopItem>(id, true);
            if (item == null) return;

            var bonus = item.bonus;
            if (bonus == null)
            {
                LogMan.Error("@策划大大，ConfShopItem: id = {0}, bonus is null.", id);
                return;
            }

            var costTotal = Bean<ShopMan>.Instance.GetShopItemCostCount(item, 1);
            var dyCost = ConfCost.NewConfCost(EGoodsType.GOODS_CASH, costTotal, 0);
            var text = Locale.L("ui.item.buy.chat_energy", bonus.bonus_count);

            // The cost is checked again when the dialog callback runs, so the currency is tested
            // at confirm time. Only one unit is bought.
            System.EventHandler callBack = (sender, args) =>
            {
                if (CostOrConditionCheckTool.CheckCostAndCondition(dyCost))
                {
                    Bean<ShopMan>.Instance.BuyShopItem((int)item.type, id, 1);
                }
            };

            DialogConsumeCost.QuickShow(text, dyCost, callBack);
        }

        public static void ShowBuyShopItemGUI(int id)
        {
            var item = Config.Get<ConfShopItem>(id, true);
            if (item != null)
            {
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIShopBuyItem.Cmd { confShop = item });
            } 
        }

        public static void ShowPromotionShopChargeDetail()
        {
            if (Bean<ShopMan>.Instance.HasPromotionShopCharge())
            {
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIChargeShopPromotionDetail.Cmd());
            }
        }

        public static bool BuyShopItemAfterCheckCurrencyEnough(int type, int shopItemId, int itemCount)
        {
            // Costs are computed before the purchase-limit check, even when the limit turns out to
            // be used up.
            List<ConfCost> _costs = ShopMan.GetShopItemReallllllCosts(shopItemId, itemCount);
            int _canbuyCount = Bean<ShopMan>.Instance.GetShopRestItemCount(shopItemId);

            if (0 < _canbuyCount)    // 当购买数小于限购时,检测货币数量是否足够,足够则购买,否则购买失败返回false
            {
                if (CostOrConditionCheckTool.CheckCostAndCondition(_costs.ToArray()))
                {
                    Bean<ShopMan>.Instance.BuyShopItem(type, shopItemId, itemCount);
                    return true;
                }
            }
            else                     // 已经限购完毕了还购买的情况, 提示VIP等级不足
            {
                var confShopItem = Bean<ShopMan>.Instance.GetShopItemById(shopItemId);
                // The prompt names the VIP level that grants more daily buys of this item,
                // together with the localized item name.
                int moreVipLv = Bean<VIPMan>.Instance.GetMorePrivilegesLevel(ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY, shopItemId);
                string buyTid = Locale.L("ui.item.use.label.dialog.vip.insufficient.part2", Locale.L(confShopItem.item_name));
                string promptPart1 = Locale.L("ui.item.use.label.dialog.vip.insufficient.part1", moreVipLv, buyTid);
                string promptPart2 = Locale.L("shop_max_count");
                CostOrConditionCheckTool.CheckVipPrivilege(ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY, promptPart1, promptPart2, shopItemId);
            }
            // Returns true only when a purchase request was sent.
            return false;
        }

        // 计算购买总花费, 是否涨价的都考虑到
        // buyItemcount 是购买的个数
        private static bool IsCurrencyEnough(int shopItemId, int buyItemcount)
        {
            // Returns false with a warning when the item is unknown.
            var confShopItem = Bean<ShopMan>.Instance.GetShopItemById(shopItemId);
            if (confShopItem == null)
            {
                LogMan.Warning(string.Format("can't find confShopItem where id == {0}", shopItemId.ToString()));
                return false;
            }

            // Items whose price grows use ShopMan's total for the whole quantity and charge it as
            // cash.
            if (confShopItem.is_price_growth)  // 涨价
            {
                int totalCost = Bean<ShopMan>.Instance.GetShopItemCostCount(confShopItem, buyItemcount);
                return CostOrConditionCheckTool.CheckCostAndCondition(ConfCost.NewConfCost(EGoodsType.GOODS_CASH, totalCost));
            }

            // Without grow prices, each configured cost is scaled by the quantity. With grow
            // prices, only the first cost and the first grow price are used. For example, a cost
            // of 10 of some goods, a grow price of 5 and a quantity of 3 need 30 of those goods
            // plus 15 cash.
            List<ConfCost> allCosts = new List<ConfCost>();
            if (confShopItem.grow_prices == null)
            {
                if (confShopItem.costs == null)
                {
                    LogMan.Warning("@策划，商品没有配置对应的价格列表！ ID: %d", confShopItem.id.ToString());
                }
                else
                {
                    for (int i = 0; i < confShopItem.costs.Length; i++)
                    {
                        allCosts.Add(ConfCost.GetCopyedConfCost(confShopItem.costs[i], buyItemcount));
                    }
                }
            }
            else
            {
                if (confShopItem.costs == null)
                {
                    allCosts.Add(ConfCost.NewConfCost(EGoodsType.GOODS_CASH, confShopItem.grow_prices[0].price * buyItemcount));
                }
                else
                {
                    ConfCost confCost = confShopItem.costs[0];
                    allCosts.Add(ConfCost.NewConfCost(confCost.cost_type, confCost.cost_count * buyItemcount, confCost.cost_id));
                    allCosts.Add(ConfCost.NewConfCost(EGoodsType.GOODS_CASH, confShopItem.grow_prices[0].price * buyItemcount));
                }
            }

            return CostOrConditionCheckTool.CheckCostAndCondition(allCosts.ToArray());
        }
    }
}
