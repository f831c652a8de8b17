/*
 * Static helpers for the bag and item screens, with four jobs. A registry maps a bag type,
 * optionally narrowed by item type, to a BagItemInfo, and red-dot hints are read from it. Item-use
 * flows check level, VIP and free bag space before the use is handed to ItemMan. Navigation opens
 * the item-info screens, and currency checks verify costs. Capacity checks compare bag contents
 * with configured thresholds and open a warning dialog when a bag is full. The registry is filled
 * once in the static constructor and only read afterwards. Lookups fall back from the
 * bag-plus-item-type key to the bag-only key and then to the default main-pack info. The use flows
 * and the dungeon check share CheckPackageIsFull and stop as soon as any bag is reported full.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 道具操作之类
    /// </summary>
    public static class ItemTool
    {
        /// <summary>
        /// Registry keyed by GenBagInfoKey. It is filled in the static constructor and only read
        /// after that, by the lookups and by the red-dot scan.
        /// </summary>
        static private Dictionary<string, BagItemInfo> bagInfoMap;
        /// <summary>
        /// Last-resort result of both GetBagInfo overloads. The same instance is also registered as
        /// the MAIN_PACK fallback and for change-card items, so it appears in bagInfoMap under more
        /// than one key.
        /// </summary>
        static private BagItemInfo DefaultMainInfo;
        /// <summary>
        /// Runs once before ItemTool is first used. The map must exist before any RegistBagInfo
        /// call, so it is created first.
        /// </summary>
        static ItemTool()
        {
            bagInfoMap = new Dictionary<string, BagItemInfo>();
            DefaultMainInfo = new BagMainItemInfo();
            // Entries with a null item type act as the per-bag fallback. Entries with an item type
            // override it for that type, for example equipment-material items in MAIN_PACK resolve
            // to BagEquipFragItemInfo.
            RegistBagInfo(BagType.MAIN_PACK, null, DefaultMainInfo);
            RegistBagInfo(BagType.EQUIPMENT_PACK, null, new BagEquipmentInfo());
            RegistBagInfo(BagType.MAIN_PACK, ConfItem.Type.ITEM_TYPE_EQUIP_MATERIAL, new BagEquipFragItemInfo());
            RegistBagInfo(BagType.TREASURE_PACK, null, new BagTreasureInfo());
            RegistBagInfo(BagType.GEM_PACK, null, new BagGemInfo());
            RegistBagInfo(BagType.MAIN_PACK, ConfItem.Type.ITEM_TYPE_SUPER_WEAPON_FRAGMENT, new BagSuperWeaponFragInfo());
            // CHANGE_CARD_PACK gets only this typed key and no bag-only key. A lookup for this bag
            // with another or no item type therefore finds nothing, logs a warning and ends at
            // DefaultMainInfo.
            RegistBagInfo(BagType.CHANGE_CARD_PACK, ConfItem.Type.ITEM_TYPE_CHANGE_CARD, DefaultMainInfo);
            RegistBagInfo(BagType.MAIN_PACK, ConfItem.Type.ITEM_TYPE_PET_FRAGMENT, new BagPetFragInfo());
            RegistBagInfo(BagType.HOMELAND, null, new BagHomeLandInfo());
        }

        static private string GenBagInfoKey(BagType bagType, ConfItem.Type? itemType)
        {
            // A null item type appends an empty string, so the key is the bag name alone; that is
            // the form GetBagInfo falls back to. Example: MAIN_PACK with ITEM_TYPE_PET_FRAGMENT
            // gives "MAIN_PACKITEM_TYPE_PET_FRAGMENT", while MAIN_PACK with null gives
            // "MAIN_PACK".
            string itemTypeStr = itemType!=null? itemType.ToString() : "";
            return bagType.ToString() + itemTypeStr;
        }

        static private void RegistBagInfo(BagType bagType, ConfItem.Type? itemType, BagItemInfo info)
        {
            string key = GenBagInfoKey(bagType, itemType);
            // The first registration of a key wins, and a later duplicate is silently ignored.
            if (!bagInfoMap.ContainsKey(key))
                bagInfoMap.Add(key, info);
        }

        static public BagItemInfo GetBagInfo(DataBagSlot data)
        {
            // A null slot yields the default main-pack info instead of throwing.
            if (data == null)
                return DefaultMainInfo;
            return GetBagInfo(data.bagType, data.itemType);
        }

        static public BagItemInfo GetBagInfo(BagType bagType, ConfItem.Type? itemType = null, bool showWarning = true)
        {
            string key = GenBagInfoKey(bagType, itemType);
            BagItemInfo info = null;
            // Lookup order is the exact bag-plus-type key, then the bag-only key, then
            // DefaultMainInfo. Example: MAIN_PACK with ITEM_TYPE_GIFT has no typed entry, so the
            // bag-only "MAIN_PACK" key returns DefaultMainInfo.
            if (!bagInfoMap.TryGetValue(key, out info))
            {
                bagInfoMap.TryGetValue(bagType.ToString(), out info);
            }
            // Only a miss on both keys is logged. Callers that probe many combinations, such as
            // GetSubBagShowIndicator, pass false to stay quiet.
            if (info == null && showWarning)
                LogMan.Warning("{0}    bagtype == {1}   itemType == {2}", "~~~~~~!!!!!!!!!!!  baginfo is null, please check ~~~~~~!!!!!!!!!!!!!!", bagType.ToString(), itemType.ToString());
            // The result is never null, so callers can call HasRedDotHint on it directly.
            return (info == null) ? DefaultMainInfo : info;
        }

        static public bool MainEntryForIndicator()
        {
            bool ret = false;
            // Because |= has no early exit, HasRedDotHint is evaluated on every registered entry.
            // DefaultMainInfo, stored under several keys, is queried once per key.
            foreach (var pair in bagInfoMap)
            {
                ret |= pair.Value.HasRedDotHint();
            }
            return ret;
        }

        #region 红点入口图片 逻辑判断
        static public bool GetConfBagShowIndicator(ConfBagShow conf)
        {
            if (conf == null)
                return false;

            bool showIndicator = false;
            // Returns true at the first page that reports a hint. A null conf or an empty page
            // list gives false.
            for (int i = 0; i < conf.page_infos.Length; ++i)
            {
                showIndicator |= GetPageInfoBagShowIndicator(conf.page_infos[i]);
                if (showIndicator)
                    return true;
            }
            return false;
        }

        static public bool GetPageInfoBagShowIndicator(ConfBagShow.PageInfo info)
        {
            if (info == null) return false;

            bool showIndicator = false;
            // A pair with an empty page_type array contributes nothing, because the inner loop
            // body never runs for it.
            for (int i = 0; i < info.pairs.Length; ++i)
            {
                for (int j = 0; j < info.pairs[i].page_type.Length; ++j)
                {
                    // Each call passes the pair's whole page_type array, and
                    // GetSubBagShowIndicators returns true at the first type with a hint.
                    showIndicator |= GetSubBagShowIndicators(info.pairs[i].bag_type, info.pairs[i].page_type);
                    if (showIndicator)
                        return true;
                }
            }
            return false;
        }

        static private bool GetSubBagShowIndicators(BagType bagType, ConfItem.Type[] itemTypes)
        {
            bool showIndicator = false;
            for (int i = 0; i < itemTypes.Length; ++i)
            {
                showIndicator |= GetSubBagShowIndicator(bagType, itemTypes[i]);
                if (showIndicator)
                    return true;
            }
            return false;
        }

        static private bool GetSubBagShowIndicator(BagType bagType, ConfItem.Type itemType)
        {
            // With showWarning off, an unregistered bag and type combination silently uses the
            // bag-only or default info, so its red dot is whatever that fallback reports.
            return GetBagInfo(bagType, itemType, false).HasRedDotHint();
        }
        #endregion

        /// <summary>
        /// 条件使用物品
        /// </summary>
        /// <param name="uuid"></param>
        static public void UseItemWithCondition(long uuid)
        {
            // Looks only in MAIN_PACK. The item and its Conf are used without null checks, so the
            // uuid must belong to the main pack.
            DataItem dataItem = Bean<ItemMan>.Instance.GetItem(BagType.MAIN_PACK, uuid);
            ConfItem cnf = dataItem.Conf;
            // There are three branches: gifts, add-value items, and every other type, which is
            // routed through its jump_type instead of being used.
            if (cnf.type == ConfItem.Type.ITEM_TYPE_GIFT)
            {
                ConfItemGift dataItemGift = cnf as ConfItemGift;
                // Level, then VIP, are checked before bag space. Each failure shows a localized
                // message carrying the required value and stops the use.
                if (dataItemGift.req_level > Bean<RoleMan>.Instance.GetLevel())
                {
                    UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("ui.item.use.need.level"), dataItemGift.req_level));
                    return;
                }
                if (dataItemGift.req_vip_level > Bean<VIPMan>.Instance.GetVIPLevel())
                {
                    UIUtils.ShowSystemErrorMessage(string.Format(Locale.L("ui.item.use.need.viplevel"), dataItemGift.req_vip_level));
                    return;
                }
                // CheckPackageIsFull opens its own warning dialog, so this only returns.
                if (CheckPackageIsFull())
                {
                    return;
                }

                // Example with recommend_batch_count 10 and 25 held: a gift with a batch stop
                // condition opens the exhaust dialog, and one without opens the consume dialog.
                // Holding 10 or fewer, or a threshold of 0, uses one gift directly.
                if (dataItemGift.batch_stop_condition != null && dataItemGift.recommend_batch_count > 0 && dataItem.count > dataItemGift.recommend_batch_count)
                {
                    DialogExhaustItem dialogExhausItem = new DialogExhaustItem(dataItemGift.id);
                    // The use-once choice goes through UseItemGift, which repeats the level and
                    // bag checks. The exhaust choice passes only the item id to the batch-get
                    // screen.
                    dialogExhausItem.ClickButtonOnce += (p1, p2) =>
                    {
                        UseItemGift(uuid);
                    };

                    dialogExhausItem.ClickButtonExhaust += (p1, p2) =>
                    {
                        Bean<UIMan>.Instance.NavigateShow(
                            new GUIBatchGetItem.Cmd()
                            {
                                itemId = dataItemGift.id,
                            }
                        );
                    };
                    dialogExhausItem.Show();
                }
                else if (dataItemGift.recommend_batch_count > 0 && dataItem.count > dataItemGift.recommend_batch_count)
                {
                    var dialogCompose = new DialogConsumeItem(dataItemGift.id);
                    dialogCompose.Show();
                }
                else
                {
                    UseItemGift(uuid);
                }
            }
            else if (cnf.type == ConfItem.Type.ITEM_TYPE_ADD_VALUE)
            {
                // Same threshold rule as gifts but without level, VIP or bag checks. A single use
                // goes through UseItem, which calls ItemMan.UseItem directly for this type.
                var dataItemGift = cnf as ConfItemAddValue;
                if (dataItemGift.recommend_batch_count > 0 && dataItem.count > dataItemGift.recommend_batch_count)
                {
                    DialogConsumeItem dialogCompose = new DialogConsumeItem(dataItemGift.id);
                    dialogCompose.Show();
                }
                else
                {
                    UseItem(BagType.MAIN_PACK, dataItem.uuid);
                }
            }
            else
            {
                // Other item types send the player to the module named by jump_type when that
                // module can be opened, and otherwise show a not-open message.
                if (JumpTool.CanJump(cnf.jump_type))
                {
                    JumpTool.JumpTo(cnf.jump_type);
                }
                else
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.common.system.not.open"));
                }
            }
        }

        static public void UseItem(BagType packageType, long uuid)
        {
            ItemMan itemMan = Bean<ItemMan>.Instance;
            // The result is cast to DataItemProp and dereferenced. Types other than gift and
            // add-value fall through the switch and nothing happens.
            DataItemProp dataItemProp = itemMan.GetItem(packageType, uuid) as DataItemProp;
            switch (dataItemProp.Conf.type)
            {
                case ConfItem.Type.ITEM_TYPE_GIFT:
                    {
                        // Gifts take the checked path in UseItemGift, while add-value items go to
                        // ItemMan without bag checks.
                        ItemTool.UseItemGift(uuid);
                    }
                    break;
                case ConfItem.Type.ITEM_TYPE_ADD_VALUE:
                    {
                        Bean<ItemMan>.Instance.UseItem(uuid);
                    }
                    break;
            }
        }

        static public void UseItemGiftById(int itemGiftId)
        {
            // Only the first matching stack is used. The using block disposes the collection
            // returned by GetItems once the call finishes.
            using (var items = Bean<ItemMan>.Instance.GetItems(BagType.MAIN_PACK, itemGiftId))
            {
                if (items != null && items.Count > 0)
                {
                    UseItemGift(items[0].uuid);
                }
            }
        }

        static public void UseItemGift(long uuid)
        {
            // Looks the item up by uuid alone, not by bag. A missing or non-prop item is ignored
            // without any message.
            DataItemProp dataItemGift = Bean<ItemMan>.Instance.GetItemByUuid(uuid) as DataItemProp;
            if (dataItemGift == null)
                return;
            ConfItemGift confItemGift = dataItemGift.Conf as ConfItemGift;
            int level = Bean<RoleMan>.Instance.GetLevel();
            // A non-gift item leaves confItemGift null. It then skips the level and choose
            // branches and goes straight to the bag check and the use.
            if (confItemGift != null && level < confItemGift.req_level)
            {
                UIUtils.ShowSystemErrorMessage(Locale.L("Item_Use_Level_Is_Low"));
            }
            else if (confItemGift != null && confItemGift.gift_type == ConfItemGift.GiftType.GIFT_TYPE_CHOOSE)
            {
                // Choose-type gifts open the chooser with the data item and get no bag check at
                // this point.
                Bean<UIMan>.Instance.NavigateShow(
                    new GUIGiftChoose.Cmd()
                    {
                        dataItemGift = dataItemGift,
                    }
                );
            }
            else
            {
                // Any bag over its client warning threshold blocks the use. The matching warning
                // dialog is opened by the check itself.
                if (CheckPackageIsFull())
                {
                    return;
                }

                Bean<ItemMan>.Instance.UseItem(uuid);
            }
        }

        static public void ShowGetItemDialog(List<ConfBonus> bonuses, UINodeEventListener eventListener = null)
        {
            DialogCreator.ShowGetItemDialog(bonuses, eventListener);
        }

        static public void OpenItemInfo(int id)
        {
            // An unknown id is logged and ignored. Equipment fragments and hero fragments open
            // their own info screens, tested in that order, and every other item goes to
            // OpenItemInfoOnly.
            var conf = Config.Get<ConfItem>(id);
            if (conf == null)
            {
                LogMan.Error("找不到id:{0}的物品", id);
                return;
            }
            var evConf = conf as ConfItemEquipmentFragment;
            if (evConf != null)
            {
                EquipmentTool.OpenEquipmentFragmentInfoById(id);
                return;
            }
            var hConf = conf as ConfItemHeroFragment;
            if (hConf != null)
            {
                HeroTool.OpenHeroFragmentInfoById(id);
                return;
            }
            OpenItemInfoOnly(conf);
        }

        static public void OpenItemInfoOnly(ConfItem conf)
        {
            // The native info panel is requested only when the Lua check returns false. A null
            // conf makes that check false, so the panel is still requested.
            if (!CheckShowLuaItemInfo(conf))
            {
                Bean<UIMan>.Instance.NavigateShow(
                    new GUIItemInfo.Cmd()
                    {
                        action = new GUIItemInfo.CmdActionShowInfoOnly()
                        {
                            item = conf,
                        },
                    }
                );
            }
        }

        static public void OpenItemInfoOnly(ConfCost conf)
        {
            // Cost entries use the cost-specific action of the same panel and skip the Lua check.
            Bean<UIMan>.Instance.NavigateShow(
                new GUIItemInfo.Cmd()
                {
                    action = new GUIItemInfo.CmdActionShowCost()
                    {
                        cost = conf,
                    },
                }
            );
        }

        static public void OpenItemInfoInBag(DataItem data)
        {
            // The in-bag action receives the owned data item rather than its config.
            Bean<UIMan>.Instance.NavigateShow(
                new GUIItemInfo.Cmd()
                {
                    action = new GUIItemInfo.CmdActionOpenInBag()
                    {
                        item = data,
                    },
                }
            );
        }
        static public void OpenItemInfoWithObtainWay(ConfItem data)
        {
            Bean<UIMan>.Instance.NavigateShow(
                new GUIItemInfo.Cmd()
                {
                    action = new GUIItemInfo.CmdActionShowWithObtainWay()
                    {
                        item = data,
                    },
                }
            );
        }

        static public void OpenItemInfoWithObtainWay(int itemId)
        {
           // Unknown ids are skipped silently, unlike OpenItemInfo, which logs them.
           var cItem = Config.Get<ConfItem>(itemId);
           if (cItem != null)
           {
              OpenItemInfoWithObtainWay(cItem);
           }
        }

        static public int GetVirtualItemAddBonusCount(int id, int bonusCount)
        {
            // Only virtual items qualify. Any other or unknown id logs a crash and yields 0.
            ConfItemVirtual confItem = Config.Get<ConfItem>(id) as ConfItemVirtual;
            if (confItem == null)
            {
                LogMan.Crash("GetItemAddBonusCount error id {0} is invalid!", id);
                return 0;
            }

            // Example: goods_count 100 and bonusCount 3 give 300.
            return confItem.goods_count * bonusCount;
        }

        static public bool AssureEnoughCurrency(ConfCost cost, bool promoteItem = true)
        {
            // Wraps the single cost in an array so that both overloads share one loop.
            return AssureEnoughCurrency(new ConfCost[] { cost }, promoteItem);
        }

        static public bool AssureEnoughCurrency(ConfCost[] costs, bool promoteItem = true)
        {
            // A null array counts as empty, so the loop is skipped and the result is true.
            int length = costs == null ? 0 : costs.Length;
            for (int i = 0; i < length; ++i)
            {
                ConfCost cost = costs[i];
                // Costs are checked one at a time, and each cost ItemMan reports as covered is
                // skipped.
                if (Bean<ItemMan>.Instance.CheckCostEnough(cost))
                {
                    continue;
                }
                if (promoteItem)
                {
                    // With promoteItem set, the first shortfall returns false. Only a money
                    // shortfall also opens the coin purchase through ShopTool.AddCoin; other cost
                    // types just fail.
                    switch (cost.cost_type)
                    {
                        case EGoodsType.GOODS_MONEY:
                            {
                                ShopTool.AddCoin();
                            }
                            break;
                    }
                    return false;
                }
            }
            return true;
        }

        static public void OnPutOnChangeCardSuccess()
        {
            // The main package window is closed before the success message appears.
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdMainPackage);
            UIUtils.ShowSystemNormalMessage(Locale.L("ui.item.change.card.use.success"));
        }

        static public void OnPutOffChangeCardSuccess()
        {
            UIUtils.ShowSystemNormalMessage(Locale.L("ui.item.change.card.put.off.success"));
        }

        static public bool CheckPackageIsFull(int dungeonID)
        {
            // A missing dungeon config is reported as full, which blocks whatever the caller gates
            // on this result.
            ConfDungeon confDungeon = Config.Get<ConfDungeon>(dungeonID);
            if(confDungeon == null)
            {
                LogMan.Error("副本不存在， ID:" + dungeonID);
                return true;
            }
            ConfMultiDrop confMultiDrop = Config.Get<ConfMultiDrop>(confDungeon.multi_drop_id);
            // The drop config only decides whether a check happens; its content is not read, and
            // the check is the general one with default arguments. A dungeon without a drop config
            // is never reported full.
            if (confMultiDrop != null)
            {
                return CheckPackageIsFull();
            }
            else
            {
                LogMan.Log("掉落不存在， ID:" + confDungeon.multi_drop_id);
                return false;
            }
        }

        static private void HideCmdWindow(CmdID[] cmds)
        {
            // A null or empty array does nothing. Otherwise each window is hidden in array order.
            if (cmds == null)
                return;
            if (cmds.Length == 0)
                return;
            for (int i = 0; i < cmds.Length; ++i)
                Bean<UIMan>.Instance.NavigateHide(cmds[i]);
        }

        static public bool TryUseItemsByIdWithPackageCheck(int itemCfgId, int count, bool showGetItem = true)
        {
            // Only gift configs are checked for bag space before ItemMan.TryUseItemsById. A full
            // bag returns false after its warning dialog opens.
            var giftCfg = Config.Get<ConfItemGift>(itemCfgId);
            if (giftCfg != null)
            {
                if (CheckPackageIsFull())
                {
                    return false;
                }
            }
            return Bean<ItemMan>.Instance.TryUseItemsById(itemCfgId, count, showGetItem);
        }

        static public bool CheckPackageIsFull(bool isServer = false, CmdID[] cmds = null, int countToAdd = 0)
        {
            // Bags are checked in a fixed order (equipment, treasure, gem, hero, super weapon,
            // homeland), stopping at the first full one, so at most one warning dialog opens per
            // call. isServer selects the server limit instead of the client warning limit, and
            // countToAdd counts items about to arrive.
            if (CheckEquipmentPackageIsFull(isServer, cmds, countToAdd))
                return true;
            if (CheckTreasurePackageIsFull(isServer, cmds, countToAdd))
                return true;
            if (CheckGemPackageIsFull(isServer, cmds, countToAdd))
                return true;
            if (CheckHeroPackageIsFull(isServer, cmds, countToAdd))
                return true;
            if (CheckSuperWeaponPackageIsFull(isServer, cmds, countToAdd))
                return true;
            if (CheckHomeLandPackageIsFull(isServer, cmds, countToAdd))
                return true;

            return false;
        }

        static public void OpenGemPackageFullWarning(CmdID[] cmds)
        {
            // The confirm action closes the obtain-way windows, hides the caller's windows listed
            // in cmds, and then opens the gem pack. CheckGemPackageIsFull uses this same dialog.
            DialogCreator.ShowPackageWarningDialog(
                       Locale.L("ui.package.is.full.gem.title"),
                       Locale.L("ui.package.is.full.gem"),
                       Locale.L("ui.package.jump.gembag"),
                       Locale.L("ui.package.jump.gem"),
                       () =>
                       {
                           GUIObtainWay.CloseWindows();
                           HideCmdWindow(cmds);
                           GemTool.OpenGemPack();
                       });
        }

        static public bool CheckEquipmentPackageIsFull(bool isServer = false, CmdID[] cmds = null, int countToAdd = 0)
        {
            // When full, the dialog's confirm action clears the windows and opens the furnace
            // resolve screen set to equipment resolve.
            if (IsXPackageFull(BagType.EQUIPMENT_PACK, ConfBagConst.PocketType.ITEM_EQUIPMENT_POCKET, isServer, countToAdd))
            {
                DialogCreator.ShowPackageWarningDialog(
                    Locale.L("ui.package.is.full.equipment.title"),
                    Locale.L("ui.package.is.full.equipment"),
                    Locale.L("ui.package.jump.equipment"),
                    Locale.L("ui.package.is.full.cancle"),
                    () =>
                    {
                        GUIObtainWay.CloseWindows();
                        HideCmdWindow(cmds);
                        Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIFurnace.CmdFurnaceResolve>(new GUIFurnace.CmdFurnaceResolve(), cmd => cmd.SetOption(FurnaceCapability.EquipResolve));
                    }
                );
                return true;
            }
            return false;
        }
        static public bool CheckSuperWeaponPackageIsFull(bool isServer = false, CmdID[] cmds = null, int countToAdd = 0)
        {
            // The confirm action hands the jump to the Lua function JumpToSuperWeaponResolve in
            // FF.FurnaceMan after clearing the windows.
            if (IsXPackageFull(BagType.SUPERWEAPON, ConfBagConst.PocketType.ITEM_SUPER_WEAPON_POCKET, isServer, countToAdd))
            {
                DialogCreator.ShowPackageWarningDialog(
                    Locale.L("ui.package.is.full.superweapon.title"),
                    Locale.L("ui.package.is.full.superweapon"),
                    Locale.L("ui.package.jump.superweapon"),
                    Locale.L("ui.package.is.full.cancle"),
                    () =>
                    {
                        GUIObtainWay.CloseWindows();
                        HideCmdWindow(cmds);
						Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.FurnaceMan","JumpToSuperWeaponResolve");
                    }
                );
                return true;
            }
            return false;
        }
        
        static public bool CheckHomeLandPackageIsFull(bool isServer = false, CmdID[] cmds = null, int countToAdd = 0)
        {
            // The homeland confirm action only hides the caller's windows. It neither closes the
            // obtain-way windows nor navigates anywhere.
            if (IsXPackageFull(BagType.HOMELAND, ConfBagConst.PocketType.ITEM_HOMELAND_POCKET, isServer, countToAdd))
            {
                DialogCreator.ShowPackageWarningDialog(
                    Locale.L("ui.package.is.full.homeland.title"),
                    Locale.L("ui.package.is.full.homeland"),
                    Locale.L("ui.package.jump.homeland"),
                    Locale.L("ui.package.is.full.cancle"),
                    () =>
                    {
                        HideCmdWindow(cmds);
                    }
                );
                return true;
            }
            return false;
        }

        static public bool CheckHeroPackageIsFull(bool isServer = false, CmdID[] cmds = null, int countToAdd = 0)
        {
            // The hero count comes from HeroMan, and the limits come from heroconst rather than
            // the bag settings.
            if (IsHeroPackageFull(0, isServer))
            {
                DialogCreator.ShowPackageWarningDialog(
                    Locale.L("ui.package.is.full.hero.title"),
                    Locale.L("ui.package.is.full.hero"),
                    Locale.L("ui.package.jump.hero"),
                    Locale.L("ui.package.is.full.cancle"),
                    () =>
                    {
                        GUIObtainWay.CloseWindows();
                        HideCmdWindow(cmds);
                        Bean<UIMan>.Instance.NavigateShowOrUpdate<GUIFurnace.CmdFurnaceResolve>(new GUIFurnace.CmdFurnaceResolve(), cmd => cmd.SetOption(FurnaceCapability.HeroResolve));
                    }
                );
                return true;
            }
            return false;
        }
        static public bool CheckGemPackageIsFull(bool isServer = false, CmdID[] cmds = null, int countToAdd = 0)
        {
            // The dialog is built in OpenGemPackageFullWarning so it can also be opened directly.
            if (IsXPackageFull(BagType.GEM_PACK, ConfBagConst.PocketType.ITEM_GEM_POCKET, isServer, countToAdd))
            {
                OpenGemPackageFullWarning(cmds);
                return true;
            }
            return false;
        }
        
        static public bool CheckTreasurePackageIsFull(bool isServer = false, CmdID[] cmds = null, int countToAdd = 0)
        {
            // The confirm action opens the treasure page of the main package module.
            if (IsXPackageFull(BagType.TREASURE_PACK, ConfBagConst.PocketType.ITEM_TREASURE_POCKET, isServer, countToAdd))
            {
                DialogCreator.ShowPackageWarningDialog(
                             Locale.L("ui.package.is.full.treasure.title"),
                             Locale.L("ui.package.is.full.treasure"),
                             Locale.L("ui.package.jump.treasure"),
                             Locale.L("ui.package.is.full.cancle"),
                             () =>
                             {
                                 GUIObtainWay.CloseWindows();
                                 HideCmdWindow(cmds);
                                 JumpTool.OpenModule(ModuleName.MODULE_NAME_MAINPACKAGE_TREASURE);
                             });
                return true;
            }
            return false;
        }

        static private bool IsXPackageFull(BagType bagType, ConfBagConst.PocketType pockedType, bool isServer = false, int countToAdd = 0)
        {
            // Fullness is the occupied cell count plus countToAdd, compared against the threshold.
            // Example: threshold 200 with 195 cells and countToAdd 5 gives 200, which is full,
            // while countToAdd 4 gives 199, which is not. A pocket with no bag_settings entry has
            // threshold 0, so any non-negative total counts as full.
            int count = Bean<ItemMan>.Instance.GetPageCells(bagType).Count;
            int countType = 0;
            if (isServer)
                countType = GetBagServerWarnCount(pockedType);
            else
                countType = GetBagWarnCount(pockedType);
            count += countToAdd;
            return countType <= count;
        }

        static private bool IsHeroPackageFull(int count, bool isServer = false)
        {
            // Same rule as the bag check, counting every hero the player owns plus the incoming
            // count.
            int target = Bean<HeroMan>.Instance.GetSortedAll().Count;
            int countType = 0;
            if (isServer)
                countType = Config.heroconst.server_count;
            else
                countType = Config.heroconst.client_warn_count;
            target += count;
            return countType <= target;
        }

        static private int GetBagWarnCount(ConfBagConst.PocketType type)
        {
            // A linear scan where the first entry for the pocket wins. If no entry matches, the
            // result is 0.
            for (int i = 0; i < Config.bagconst.bag_settings.Length; ++i)
            {
                if (Config.bagconst.bag_settings[i].pocket_type == type)
                {
                    return Config.bagconst.bag_settings[i].client_warn_count;
                }
            }
            return 0;
        }

        static private int GetBagServerWarnCount(ConfBagConst.PocketType type)
        {
            // Same scan as GetBagWarnCount, but it returns the server limit.
            for (int i = 0; i < Config.bagconst.bag_settings.Length; ++i)
            {
                if (Config.bagconst.bag_settings[i].pocket_type == type)
                {
                    return Config.bagconst.bag_settings[i].server_count;
                }
            }
            return 0;
        }

        /// <summary>
        /// 是否显示物品信息面板
        /// </summary>
        /// <returns><c>true</c>, if lua item info was checked, <c>false</c> otherwise.</returns>
        /// <param name="itemConf">Item config.</param>
        static public bool CheckShowLuaItemInfo(ConfItem itemConf)
        {
            if(itemConf != null)
            {
                // The decision is delegated to the Lua function CheckShowLuaItemInfo in
                // FF.ItemMan, called with the item's type and id.
                return Bean<LuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean("FF.ItemMan", "CheckShowLuaItemInfo", itemConf.type, itemConf.id);
            }
            return false;
        }
    }
}
