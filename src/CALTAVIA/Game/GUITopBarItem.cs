/*
 * Shows one entry of the top currency bar for a GUICommonCurrency.InfoItem: fight power, faction
 * funds, or a goods type such as a currency or bag item. OnItemDataUpdated sets the icon, add
 * button and cash or money effect, and OnItemRefresh rewrites the shown value. Clicking the item
 * opens a tip, and clicking the add button opens the matching purchase or charge view. Fight power
 * entries and all others use different prefab variants, told apart by whether fightPowerIndicator
 * is assigned.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    #region GUITopBarItem
    public class GUITopBarItem : UILayoutViewItem
    {
        public GUIHeroFightPowerIndicator fightPowerIndicator;
        public UISprite icon;
        public UILabel valueLabel;
        public Collider addBtn;
        public GameObject cashEffect;
        public GameObject moneyEffect;

        protected override void OnStart()
        {
            base.OnStart();
            UIEventUtils.OnClick(addBtn, OnClickAdd);
        }

        /// <summary>
        /// Local or remote fight power items match only a variant with an indicator, and every
        /// other InfoItem only a variant without one; any other data never matches.
        /// </summary>
        public override bool IsRightItemForData(object d, int level)
        {
            if (d is GUICommonCurrency.InfoItem)
            {
                GUICommonCurrency.InfoItem item = d as GUICommonCurrency.InfoItem;
                if (item.basicType == GUICommonCurrency.InfoType.FightPower || item.basicType == GUICommonCurrency.InfoType.RemoteFightPower)
                    return fightPowerIndicator != null;
                else
                    return fightPowerIndicator == null;
            }

            return false;
        }

        protected override void OnItemDataUpdated(int i, object d)
        {
            if (!(d is GUICommonCurrency.InfoItem))
                return;

            GUICommonCurrency.InfoItem info = d as GUICommonCurrency.InfoItem;
            // The add button appears only for these six goods types, matching the cases OnClickAdd
            // handles, and is hidden whenever the selected server mode is SerMode.VIP.
            addBtn.SetActiveEx(Bean<ServerMan>.Instance.GetSelectedServerMode() != SerMode.VIP &&
                info.basicType == GUICommonCurrency.InfoType.GoodsType &&
                (info.goodsType == EGoodsType.GOODS_CASH || info.goodsType == EGoodsType.GOODS_SPIRIT ||
                info.goodsType == EGoodsType.GOODS_STAMINA || info.goodsType == EGoodsType.GOODS_MONEY ||
                info.goodsType == EGoodsType.GOODS_STOCK_FUND || info.goodsType == EGoodsType.GOODS_SUMMON_COIN));//增加添加铜钱、元宝的按钮

            // Fight power types set no icon, and a missing config leaves the current sprite in
            // place.
            switch (info.basicType)
            {
                case GUICommonCurrency.InfoType.FactionFunds:
                    {
                        // Config.systemicons is indexed by the item's systemIcon value.
                        icon.SetSpriteEx(Config.systemicons[info.systemIcon]);
                        break;
                    }
                case GUICommonCurrency.InfoType.GoodsType:
                    {
                        if (info.goodsType == EGoodsType.GOODS_ITEM)
                        {
                            ConfItem conf = Bean<ItemMan>.Instance.GetConfItemById(info.itemid);
                            if (conf != null)
                            {
                                icon.SetSpriteEx(conf.icon_path);
                            }
                        }
                        else
                        {
                            ConfCurrency conf = Bean<CurrencyMan>.Instance.GetCurrencyConfig(info.goodsType);
                            if (conf != null)
                            {
                                icon.SetSpriteEx(conf.icon_path);
                            }
                        }
                        break;
                    }
            }

            // Each effect shows for exactly one goods type, so both are off for all other entries.
            cashEffect.SetActiveEx(info.basicType == GUICommonCurrency.InfoType.GoodsType && info.goodsType == EGoodsType.GOODS_CASH);
            moneyEffect.SetActiveEx(info.basicType == GUICommonCurrency.InfoType.GoodsType && info.goodsType == EGoodsType.GOODS_MONEY);
        }

        protected override void OnItemRefresh(int i, object d)
        {
            if (!(d is GUICommonCurrency.InfoItem))
                return;

            GUICommonCurrency.InfoItem info = d as GUICommonCurrency.InfoItem;
            // Chooses the refresh by basic type; the fight power cases rely on
            // fightPowerIndicator, which IsRightItemForData guarantees for those types.
            switch (info.basicType)
            {
                case GUICommonCurrency.InfoType.FightPower:
                    {
                        RefreshFightPower();
                        break;
                    }
                case GUICommonCurrency.InfoType.RemoteFightPower:
                    {
                        RefreshRemotePlayerFightPower();
                        break;
                    }
                case GUICommonCurrency.InfoType.FactionFunds:
                    {
                        RefreshFactionFunds();
                        break;
                    }
                case GUICommonCurrency.InfoType.GoodsType:
                    {
                        RefreshByGoodsType(info);
                        break;
                    }
            }
        }

        void OnClickAdd()
        {
            // Does nothing unless the blackboard's CanCommonCurrencyJumpOut allows it and the item
            // is a goods type.
            if (!(data is GUICommonCurrency.InfoItem) || !UIBlackboard.Instance.CanCommonCurrencyJumpOut)
                return;

            GUICommonCurrency.InfoItem info = data as GUICommonCurrency.InfoItem;
            if (info.basicType != GUICommonCurrency.InfoType.GoodsType)
                return;

            switch (info.goodsType)
            {
                case EGoodsType.GOODS_CASH:
                    VipUITool.OpenVIPChargeView();
                    break;
                case EGoodsType.GOODS_SPIRIT:
                    ShopTool.AddSpirit();
                    break;
                case EGoodsType.GOODS_STAMINA:
                    ShopTool.AddStamina();
                    break;
                case EGoodsType.GOODS_MONEY:
                    ShopTool.AddCoin();
                    break;
                case EGoodsType.GOODS_STOCK_FUND:
                    // The fund shop item id comes back from Lua as a number and is cast to int;
                    // when the market is closed, an error message is shown instead.
                    if (Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.StockMan", "IsStockMarketOpened"))
                    {
                        int fundShopItemId = (int)Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.StockMan", "GetFundShopItemId");
                        ShopTool.ShowBuyShopItemGUI(fundShopItemId);
                    }
                    else
                    {
                        UIUtils.ShowSystemErrorMessage(Locale.L("ui.stock.closed.cant.buy.fund"));
                    }

                    break;
                case EGoodsType.GOODS_SUMMON_COIN:
                    {
                        // Fills the buy command with the summon coin shop item's first cost (null
                        // if there is none), description, icon, id, remaining purchase count,
                        // owned coin count and shop type. BuyShopItem is passed as the buy
                        // callback. Nothing opens when the shop config is missing.
                        CmdUniversal cmdNav = new CmdUniversal(CmdID.CmdCommonBuyItem);
                        ConfShopItem conf = Config.Get<ConfShopItem>(Config.currencyconst.summon_coin_supply_shop_id);
                        if (conf != null)
                        {
                            List<ConfCost> costs = ShopMan.GetShopItemReallllllCosts(conf.id, 1);
                            int limitTime = Bean<ShopMan>.Instance.GetShopRestItemCount(conf);
                            cmdNav.Set("cost", (0 < costs.Count ? costs[0] : null));
                            cmdNav.Set("desc", Bean<ItemMan>.Instance.GetItemConf(conf.bonus.bonus_id).Description1);
                            cmdNav.Set("iconData", conf.bonus);
                            cmdNav.Set("itemId", conf.id);
                            cmdNav.Set("limitCount", limitTime);
                            cmdNav.Set("ownedCount", Bean<CurrencyMan>.Instance.GetCurrencyCount(EGoodsType.GOODS_SUMMON_COIN));
                            cmdNav.Set("shopType", (int)conf.type);
                            cmdNav.Set<int, int, int>("onClickBuy", Bean<ShopMan>.Instance.BuyShopItem);

                            Bean<UIMan>.Instance.NavigateShow(cmdNav);
                        }

                        break;
                    }
            }
        }

        protected override void OnItemClick()
        {
            base.OnItemClick();
            if (!(data is GUICommonCurrency.InfoItem))
                return;
            GUICommonCurrency.InfoItem info = data as GUICommonCurrency.InfoItem;
            if (info.basicType == GUICommonCurrency.InfoType.GoodsType)
            {
                if (info.goodsType == EGoodsType.GOODS_ITEM)
                {
                    // Tips are anchored to this item's game object.
                    Bean<UITipMan>.Instance.ShowItemTip(Bean<ItemMan>.Instance.GetConfItemById(info.itemid), CacheGameObject);
                }
                else
                {
                    Bean<UITipMan>.Instance.ShowCurrencyTip(info.goodsType, CacheGameObject);
                }
            }
        }

        void RefreshRemotePlayerFightPower()
        {
            // Reads the fight power of the player currently inspected through RemotePlayerMan.
            long fightPower = Bean<RemotePlayerMan>.Instance.GetFightPower(Bean<RemotePlayerMan>.Instance.InspectedPlayerId);
            fightPowerIndicator.RefreshInstantValue(fightPower);
        }

        public void RefreshFightPower()
        {
            fightPowerIndicator.RefreshValue();
        }

        void RefreshFactionFunds()
        {
            // Shows 0 unless IsDecentMemberOfFaction holds; the cast selects the long overload.
            if (!Bean<LocalUserFactionMan>.Instance.IsDecentMemberOfFaction)
                valueLabel.SetTextEx((long)0);
            else
                valueLabel.SetTextEx(Bean<LocalUserFactionMan>.Instance.MyFaction.Funds);
        }

        void RefreshByGoodsType(GUICommonCurrency.InfoItem info)
        {
            EGoodsType goodsType = info.goodsType;
            // Spirit and stamina show the current value over the level maximum, such as "45/120",
            // and nothing is written when the level config is null. Bag items show their count in
            // info.bagType. Any other type shows its currency count only when a currency config
            // exists.
            switch (goodsType)
            {
                case EGoodsType.GOODS_SPIRIT:
                case EGoodsType.GOODS_STAMINA:
                    {
                        DataRoleRun roleRun = Bean<RoleMan>.Instance.GetRole();
                        ConfRoleLevelExp conf = roleRun.LevelConf;
                        if (conf != null)
                        {
                            int curr = 0, max = 0;
                            if (goodsType == EGoodsType.GOODS_SPIRIT)
                            {
                                curr = Bean<RoleMan>.Instance.GetSpirit();
                                max = conf.spirit_max;
                            }
                            else
                            {
                                curr = Bean<RoleMan>.Instance.GetStamina();
                                max = conf.stamina_max;
                            }
                            // This setting stays 0 on the label afterwards, since nothing in this
                            // class sets it back.
                            valueLabel.bigNumAbbreCode = 0;
                            valueLabel.SetTextEx(string.Format("{0}/{1}", curr, max));
                        }
                        break;
                    }
                case EGoodsType.GOODS_ITEM:
                    {
                        valueLabel.SetTextEx(Bean<ItemMan>.Instance.GetCount(info.bagType, info.itemid));
                        break;
                    }
                default:
                    {
                        ConfCurrency conf = Bean<CurrencyMan>.Instance.GetCurrencyConfig(goodsType);
                        if (conf != null)
                        {
                            valueLabel.SetTextEx(Bean<CurrencyMan>.Instance.GetCurrencyCount(goodsType));
                        }
                        break;
                    }
            }
        }
    }
    #endregion
}
