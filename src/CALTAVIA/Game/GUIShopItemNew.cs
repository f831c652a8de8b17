/*
 * One cell in a shop item grid, bound to a ConfShopItem through OnItemDataUpdated. RefreshItem
 * draws the icon, fragment progress, unit prices, recommendation badge, remaining-buy count,
 * discount for each shop kind, sold-out and locked overlays, and description. A click routes by
 * state: a sold-out open item goes to a VIP privilege check or the item info panel, and a locked
 * item shows item info. Any other item opens the GUIShopBuyItem purchase window. Stock and unlock
 * state are queried from ShopMan on each refresh and click rather than cached.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIShopItemNew : UIListItem
    {
        public UIUnifiedIcon icon;
        public UILabel dicount_label;
        public UISprite dicount_icon;
        public UISprite low_price_icon;
        public UISprite high_price_icon;
        public UISprite[] stars; //星级
        public UILabel fragment_label;
        public UILabel count_label;
        public UISprite recommend;
        public UISprite recommend_hero;
        public UILabel recommend_hero_label;
        public UISprite buyLimit;
        public UILabel buyCount_label;
        public UITransformStatus status;
        public UIUnifiedIcon[] costIcons;
        public UILabel[] cost_prices;
        public UISprite sold_out;  //卖光了
        public UISprite not_open; //未开放
        public UILabel open_condition_label;

        public UITransformStatus desStatus;
        public UILabel labDes;

        public GameObject originPriceRoot;
        public UIUnifiedIcon originPrice;

        /// <summary>
        /// Set by OnItemDataUpdated. Both the click routing and every refresh helper read this
        /// field.
        /// </summary>
        private ConfShopItem confShopItem;

        protected override void OnStart()
        {
            
            InitEventHandler();
        }

        private void InitEventHandler()
        {
            this.OnClick(OnCollicked);
        }

        public void OnCollicked()
        {
            int restCount = Bean<ShopMan>.Instance.GetShopRestItemCount(confShopItem);
            bool isOpened = ShopMan.IsShopItemOpened(confShopItem);

            // Sold out only matters for opened items. An item that is both locked and sold out
            // falls to the locked branch below.
            if (restCount <= 0 && isOpened)
            {
                if (Bean<VIPMan>.Instance.IsVipControlShopItem(confShopItem.id))
                {
                    // For VIP-limited items the privilege check gets the VIP-shortfall text plus
                    // the sold-out text. For items without a VIP limit, the item info panel is
                    // shown instead.
                    CostOrConditionCheckTool.CheckVipPrivilege(ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY, ShopMan.GetStringBuyShopItemButVIPInsufficient(confShopItem), Locale.L("shop_item_has_sold_out"), confShopItem.id);
                }
                else
                {
                    ShowItemInfo();
                }
            }
            else if (!isOpened)
            {
                ShowItemInfo();
            }
            else
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIShopBuyItem.Cmd { confShop = confShopItem });
            }
        }

        private void ShowItemInfo()
        {
            // The info panel is chosen by the bonus item's concrete type. Equipment and hero
            // fragments use their own tools, pet fragments go through a Lua function, and anything
            // else gets the generic item info.
            var confItem = Config.Get<ConfItem>(confShopItem.bonus.bonus_id, true);
            if (confItem is ConfItemEquipmentFragment)
            {
                EquipmentTool.OpenEquipmentFragmentInfoById(confItem.id);
            }
            else if (confItem is ConfItemHeroFragment)
            {
                HeroTool.OpenHeroFragmentInfoById(confItem.id, 1);
            }
            else if (confItem is ConfItemPetFragment)
            {
                Bean<LuaMan>.Instance.CallStaticLuaFunc("FF.PetMan", "ShowPetFragmentInfo", confItem.id, false);
            }
            else
            {
                ItemTool.OpenItemInfoOnly(confItem);
            }
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            confShopItem = d as ConfShopItem;
            // Data of another type leaves the cell showing whatever it drew before.
            if (confShopItem == null) return;
            RefreshItem(confShopItem.bonus.bonus_id);
        }

        private void RefreshItem(int itemId)
        {
            // An item id of 0 logs a warning and skips the whole redraw.
            if (itemId == 0)
            {
                LogMan.Warning("@策划，此处有一个配置商店的w物品id为0，可能是物品不存在");
                return;
            }
            var item = Config.Get<ConfItem>(itemId, true);
            icon.ShowEx(item).SetCount(confShopItem.bonus.bonus_count).SetName(item.NameWithColor);

            // Passing 0 hides all six star sprites.
            RefreshHeroStars(0);

            OnRefreshFragmentLabel(item);

            OnRefreshCost();

            // The stack count is shown only for items whose pile_limit is not 1.
            count_label.SetActiveEx(item.pile_limit != 1);

            #region Recommend
            string recommentDesc = Bean<ShopMan>.Instance.GetItemRecommendDesc(confShopItem);
            // Only an exact empty string is excluded here, so a null description would also enter
            // this branch.
            if (recommentDesc != string.Empty)
            {
                // For mysterious-shop items, the hero-fragment recommendation text is used first.
                // If it is empty, the generic recommend text is used only when the EXP-medicine
                // recommendation is non-empty.
                if (confShopItem is ConfShopMysteryItems)
                {
                    //神秘物品的推荐图标，显示英雄碎片推荐
                    recommend.SetActiveEx(false);
                    string recomendHeroDesc = Bean<ShopMan>.Instance.GetHeroFragmentRecommentIconDesc(confShopItem as ConfShopMysteryItems);
                    if (string.IsNullOrEmpty(recomendHeroDesc))
                        recomendHeroDesc = string.IsNullOrEmpty(Bean<ShopMan>.Instance.GetItemEXPMedicineRecommentDesc(confShopItem)) ? string.Empty : Locale.L("shop_recomment");
                    recommend_hero_label.SetTextEx(recomendHeroDesc);
                    recommend_hero.SetActiveEx(!string.IsNullOrEmpty(recomendHeroDesc));
                }
                else if (confShopItem is ConfShopAwardThreeItems)
                {
                    recommend.SetActiveEx(false);
                    string recomendHeroDesc = Bean<ShopMan>.Instance.GetSuperWeaponRecommentIconDesc(confShopItem as ConfShopAwardThreeItems);
                    recommend_hero_label.SetTextEx(recomendHeroDesc);
                    recommend_hero.SetActiveEx(!string.IsNullOrEmpty(recomendHeroDesc));
                }
                else
                {
                    // Items from any other shop show the plain recommend icon instead of the
                    // labelled hero badge.
                    recommend.SetActiveEx(true);
                    recommend_hero.SetActiveEx(false);
                }
            }
            else
            {
                recommend.SetActiveEx(false);
                recommend_hero.SetActiveEx(false);
            }

             
            #endregion

            bool hasBuyLimit = Bean<ShopMan>.Instance.HasBuyLimit(confShopItem);

            bool isMysteryShop = confShopItem.type == ConfShopConst.ShopType.SHOP_TYPE_MYSTERIOUS;
            bool isSuperWeaponShop = confShopItem.type == ConfShopConst.ShopType.SHOP_TYPE_AWARD_3;

            int restCount = Bean<ShopMan>.Instance.GetShopRestItemCount(confShopItem);

            // The remaining-buy counter appears only for limited items outside the mysterious and
            // award-3 shops that still have stock.
            bool showBuyLimit = hasBuyLimit && !isMysteryShop && !isSuperWeaponShop && restCount > 0;

            buyLimit.SetActiveEx(showBuyLimit);
            // The wedding shop shows the original-price row here, but OnRefreshWedding below hides
            // it again unless the discount is between 1 and 9.
            originPriceRoot.SetActiveEx(confShopItem.type == ConfShopConst.ShopType.SHOP_TYPE_WEDDING);

            if(showBuyLimit)
            {
                buyCount_label.SetTextEx(string.Format(Locale.L("shop_buy_count"), Bean<ShopMan>.Instance.GetShopRestItemCount(confShopItem)));
            }

            //神秘商店物品比较特殊
            if (confShopItem is ConfShopMysteryItems)
            {
                OnRefreshMystery();
            }
            else if(confShopItem is ConfShopWeddingItems)
            {
                OnRefreshWedding();
            }
            else
            {
                OnRefreshStable();
            }

            // Sold-out is drawn before open state so that a locked item ends with not_open shown
            // and sold_out hidden, even when its stock is 0.
            RefreshSoldOut();
            RefreshOpenCondition();

            var des = confShopItem.GetDescription();
            labDes.SetTextEx(des);
            // Status 0 means no description and status 1 means one is present.
            desStatus.SetStatus(string.IsNullOrEmpty(des) ? 0 : 1);
        }

        private void OnRefreshCost()
        {
            // Prices are for a single unit. Every cost icon is first hidden and given the
            // shop-confirm sprite filter, so slots unused by this item stay blank.
            var costs = ShopMan.GetShopItemReallllllCosts(confShopItem.id, 1);
            for (int i = 0; i < costIcons.Length; i++)
            {
                costIcons[i].SetSpriteFilterFlag(SpriteType._ShopConfirm_);
                costIcons[i].SetActiveEx(false);
            }

            if (costs == null || costs.Count < 1)
            {
                LogMan.Error("价格呢？价格呢？");
            }
            else
            {
                if (costs.Count == 1)
                {
                    // One cost uses layout status 0 and the first icon. Two or more costs use
                    // status 1 and only the first two icons.
                    status.SetStatus(0, true);
                    costIcons[0].SetActiveEx(true).ShowEx(costs[0]).Params.SetShowTip(true);

                    if(confShopItem.type == ConfShopConst.ShopType.SHOP_TYPE_HOMELAND)
                    {
                        ConfShopHomeLandItems item = confShopItem as ConfShopHomeLandItems;
                        if (item != null)
                        {
                            if (item.show_curr_count)
                            {
                                // For homeland items flagged show_curr_count, the price label
                                // shows the unit cost alongside how many of that currency the
                                // player owns.
                                cost_prices[0].SetTextEx(Locale.L("shopconst_curr_count", costs[0].cost_count, Bean<ItemMan>.Instance.GetItemCostOwnedCount(costs[0])));
                            }
                        }
                    }
                }
                else
                {
                    status.SetStatus(1, true);
                    costIcons[0].SetActiveEx(true).ShowEx(costs[0]).Params.SetShowTip(true);
                    costIcons[1].SetActiveEx(true).ShowEx(costs[1]).Params.SetShowTip(true);
                }

                if (confShopItem.is_price_growth)
                {
                    int curPrice = Bean<ShopMan>.Instance.GetShopItemCostCount(confShopItem, 1);
                    // The low-price icon shows when the current unit price is at or below the
                    // reference price. Example: reference 100 with current 80 shows low, while
                    // current 120 shows high.
                    bool low = confShopItem.reference_price >= curPrice;
                    low_price_icon.SetActiveEx(low);
                    high_price_icon.SetActiveEx(!low);
                }
                else
                {
                    low_price_icon.SetActiveEx(false);
                    high_price_icon.SetActiveEx(false);
                }

            }
        }

        private void OnRefreshFragmentLabel(ConfItem item)
        {
            // The label is shown first, and the branches below either fill it as "(owned/needed)"
            // or hide it.
            fragment_label.SetActiveEx(true);

            if (item is ConfItemEquipmentFragment)
            {
                int needCount = (item as ConfItemEquipmentFragment).compose_need_count;
                int ownCount = Bean<ItemMan>.Instance.GetItemCountByID(item.id);
                fragment_label.SetTextEx(string.Format("({0}/{1})", ownCount, needCount));
            }
            else if (item is ConfItemSuperWeaponFragment)
            {
                int ownCount = Bean<ItemMan>.Instance.GetItemCountByID(item.id);
                // The needed count comes from a Lua function as a number and is truncated to int.
                int needCount = (int)Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.SuperWeaponMan", "GetSuperWeaponComposeFragmentCount", item.id);
                fragment_label.SetTextEx(string.Format("({0}/{1})", ownCount, needCount));
            }
            else if (item is ConfItemHeroFragment)
            {
                var confHeroFrag = item as ConfItemHeroFragment;
                if (confHeroFrag != null)
                {
                    // If the hero is owned, the needed count is the first cost of its current star
                    // entry, and a hero with no next star hides the label. If the hero is not
                    // owned, the count comes from req_fragment_count_to_convert.
                    bool hasHero = Bean<HeroMan>.Instance.HasAnyHero(x => x.cfgId == confHeroFrag.hero_id);
                    if (hasHero)
                    {
                        //需要几个碎片？
                        var hero = Bean<HeroMan>.Instance.GetHeroByCfgId(confHeroFrag.hero_id, true);
                        if (hero != null)
                        {
                            var nextStar = hero.NextConfHeroStar;
                            if (nextStar == null)
                            {
                                fragment_label.SetActiveEx(false);
                            }
                            else
                            {
                                var todayStar = hero.ConfHeroStar;
                                // A missing or empty star cost list only logs and returns. The
                                // label stays visible with whatever text it last held.
                                if ((todayStar == null) || (todayStar.costs == null) || (todayStar.costs.Length == 0))
                                {
                                    LogMan.Warning(string.Format("策划同学，confHeroStar的配置有问题~！", true));
                                    if (todayStar != null) LogMan.Warning(string.Format("confHeroStar id == {0}", todayStar.id.ToString(), false));
                                    return;
                                }
                                long haveFragment = (todayStar != null) ? Bean<ItemMan>.Instance.GetItemCostOwnedCount(todayStar.costs[0]) : 0;
                                int needFragment = (todayStar != null) ? todayStar.costs[0].cost_count : 0;
                                fragment_label.SetTextEx(string.Format("({0}/{1})", haveFragment, needFragment));
                            }
                        }
                    }
                    else
                    {
                        int needCount = confHeroFrag.req_fragment_count_to_convert;
                        int ownCount = Bean<ItemMan>.Instance.GetItemCountByID(item.id);
                        fragment_label.SetTextEx(string.Format("({0}/{1})", ownCount, needCount));
                    }
                    return;
                }
                fragment_label.SetActiveEx(false);
            }
            else
            {
                fragment_label.SetActiveEx(false);
            }
        }

        private void OnRefreshMystery()
        {
            int discount = (confShopItem as ConfShopMysteryItems).discount;
            // The label is the discount number followed by a localized suffix. The icon shows only
            // below 10, so 8 shows it and 10 hides it.
            dicount_label.SetTextEx(string.Format("{0}{1}", discount, Locale.L("shop_dicount")));
            dicount_icon.SetActiveEx(discount < 10);
        }

        private void OnRefreshWedding()
        {
            int discount = (confShopItem as ConfShopWeddingItems).discount;
            dicount_label.SetTextEx(string.Format("{0}{1}", discount, Locale.L("shop_dicount")));
            dicount_icon.SetActiveEx(discount < 10);

            // The original price is drawn only for discounts from 1 to 9. It uses the first unit
            // cost's sprite with reference_price as the count.
            if (discount < 10 && discount > 0)
            {
                originPriceRoot.SetActiveEx(true);
                var costs = ShopMan.GetShopItemReallllllCosts(confShopItem.id, 1);
                if (costs != null && costs.Count > 0)
                {
                    originPrice.SetSpriteFilterFlag(SpriteType._ShopConfirm_);
                    originPrice.Show(costs[0]);
                    originPrice.SetCount(confShopItem.reference_price);
                }
            }
            else
            {
                originPriceRoot.SetActiveEx(false);
            }
        }

        private void OnRefreshStable()
        {
            dicount_icon.SetActiveEx(false);
        }

        private void RefreshHeroStars(int num)
        {
            // The second loop runs up to index 5, so stars must hold at least six entries even
            // when num is 0.
            for (int i = 0; i < num; i++)
            {
                stars[i].SetActiveEx(true);
            }

            for (int i = num; i < 6; i++)
            {
                stars[i].SetActiveEx(false);
            }
        }

        private void RefreshSoldOut()
        {
            int restCount = Bean<ShopMan>.Instance.GetShopRestItemCount(confShopItem);

            // Stock of 0 or less shows sold_out. RefreshOpenCondition runs afterwards and can
            // still override this for locked items.
            if (restCount <= 0)
            {
                sold_out.SetActiveEx(true);
                not_open.SetActiveEx(false);
            }
            else
            {
                sold_out.SetActiveEx(false);

            }
        }

        private void RefreshOpenCondition()
        {
            if (confShopItem == null) return;
            bool isOpened = ShopMan.IsShopItemOpened(confShopItem);
            if (isOpened)
            {
                not_open.SetActiveEx(false);
            }
            else
            {
                not_open.SetActiveEx(true);
                sold_out.SetActiveEx(false);
                //未解锁

                string bName = Bean<ShopMan>.Instance.GetShopItemBuyLimitConditionStr(confShopItem.id);
                if (!string.IsNullOrEmpty(bName))
                {
                    open_condition_label.SetTextEx(string.Format(Locale.L(bName), confShopItem.buy_limit_conditions[0].value.ToString()));
                }
                else
                {
                    open_condition_label.SetTextEx(Bean<ShopMan>.Instance.GetSpecialShopItemBuyLimitConditionStr(confShopItem.id));
                }
            }
        }

        public override bool IsRightItemForData(object d)
        {
            // The list view uses this to pick this cell type for any ConfShopItem, including all
            // of its subtypes.
            return d is ConfShopItem;
        }

    }

}
