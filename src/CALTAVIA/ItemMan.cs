/*
 * Keeps the client's copy of the player's bags and answers every inventory question the UI and
 * other managers ask: counts, lookups by config id or uuid, filtered slot lists, display names,
 * icons and descriptions, cost checks and where to obtain items. The store is a shared object
 * taken from DataRun, holding packages keyed by BagType, each a dictionary from item uuid to
 * DataItem. Login and debug-command callbacks replace the whole store and raise the pack-wide
 * event. Server cost/bonus results flow through SynGCostOrBonusResultData, which updates
 * currencies, heroes, eidolons and other role state, posts chat notices, then calls
 * ProcessBagChanges → UpdateLocalData → UpdateLocalDataImpl, raising per-item events and then one
 * pack-wide event. Item use, expired-item deletion and change-card requests are committed as
 * network tasks whose finish callbacks feed results back through these same paths, while
 * recommended-gift bookkeeping lives in a list held by the local settings save.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace CALTAVIA
{
    /// <summary>
    /// Almost every query below reads the data field assigned in OnInit, so OnInit must run before
    /// any of them is called.
    /// </summary>
    public class ItemMan : Bean<ItemMan>
    {
        /// <summary>
        /// 道具变化，这要比单个的道具变化更加高级，只要背包有道具的变化都会触发该事件
        /// </summary>
        public FFAction OnItemPackChanged = null;

        /// <summary>
        /// 单个的道具变化
        /// </summary>
        public FFAction<int, int> OnItemChanged = null;

        /// <summary>
        /// 解锁背包格子成功
        /// </summary>
        public FFAction<TaskBagUnlock.Result> OnBagUnlock = null;

        /// <summary>
        /// 背包排序成功
        /// </summary>
        public FFAction<TaskBagSort.Result> OnBagSort = null;

        /// <summary>
        /// 道具被使用
        /// </summary>
        public FFAction OnItemUsed = null;

        /// <summary>
        /// 播放变身卡动画
        /// </summary>
        public FFAction<int, int, long> OnPutOnChangeCard = null;

        /// <summary>
        /// 变身卡使用成功
        /// </summary>
        public FFAction OnPutOnChangeCardSuccess = null;

        /// <summary>
        /// 变身卡脱下成功
        /// </summary>
        public FFAction OnPutOffChangeCardSuccess = null;

        /// <summary>
        /// 变更演技
        /// </summary>
        public FFAction<int, int, long> OnTaskChangeBody = null;

        //强化/精练，批量使用后的回调
        public FFAction OnChangeTreasureAttrs = null;

        // 当MainPackage界面隐藏的时候
        public FFAction OnMainPackageHide = null;

        // 当收到推荐礼包的时候
        public FFAction OnReceiveNewRecommandGift = null;
        /// <summary>
        /// Nothing in this class invokes this event except BroadcastSuperWeaponFragComposed.
        /// </summary>
        public FFAction OnSuperWeaponFragComposed = null;
        /// <summary>
        /// 无效的背包id
        /// </summary>
        public const int InvalidBagId = 0;

        /// <summary>
        /// Holds cash spent as a positive running total: SynConsumedCash adds the magnitude of
        /// every negative cash delta. Gains are not subtracted, and nothing in this class resets
        /// the total.
        /// </summary>
        public int ConsumedCashFromLastSync = 0; //钻石

        /// <summary>
        /// Lists the conditions that can hold a gift back from being opened. GetDelayGiftOpenType
        /// turns one gift config into a list of these values, and GetStateByDelayGiftOpenType tests
        /// each value against the current role and time.
        /// </summary>
        public enum DelayGiftOpenType
        {
            /// <summary>
            /// Only None has an explicit value (0). Every later member takes the next integer in
            /// declaration order, so inserting or reordering members renumbers the ones that
            /// follow.
            /// </summary>
            None = 0,               //没有解锁条件
            RoleLevelOpen,          //角色等级条件满足
            DungeonIdOpen,          //通关指定副本
            StationaryTimeOpen,     //到指定时间
            ServiceOpenDayOpen,     //开服天数
            IntervalTimeOpen,       //获取礼包时间开始计算
            RoleVipLevelOpen,        //玩家VIP等级条件满足
        }

        /// <summary>
        /// Every member has an explicit value, so reordering the members does not change their
        /// numbers.
        /// </summary>
        public enum SuggestType
        {
            None = 0,
            Has = 1,
            Change = 2,
            Strengthen = 3,
            Refine = 4,
            Casting = 5,
            StarUp = 6,
        }

        /// <summary>
        /// Passes straight through to the itemNewState list in SettingsMan's local save, so the
        /// settings object owns the list. The list can be null until OnRecvNewGift creates it.
        /// GetRecommendItem only ever inspects index 0, so the list's insertion order decides which
        /// gift is shown first.
        /// </summary>
        private List<DataNewState.ItemNewState> ItemRecommendData
        {
            get
            {
                // Reading the list can return null; every caller in this class checks for null
                // before it indexes the list.
                return Bean<SettingsMan>.Instance.dataSaveLocal.newState.itemNewState;
            }
            set
            {
                // Assigning here replaces the list held by the settings object itself, not a copy
                // of it.
                Bean<SettingsMan>.Instance.dataSaveLocal.newState.itemNewState = value;
            }
        }

        /// <summary>
        /// ShowGiftTip overwrites this on every call. Nothing in this class invokes it.
        /// </summary>
        public System.Action DelayGiftFinishLister = null;

        /// <summary>
        /// A reference to the shared item store from DataRun, assigned once in OnInit and never
        /// reassigned. Login and logout change its contents through Set and Clear in place, so
        /// anything else holding the same object sees those changes.
        /// </summary>
        DataItemsRun data;

        /// <summary>
        /// Captures the item store, then appends three handlers to UserMan's delegates.
        /// Delegate.Combine keeps any existing subscribers and adds these to the end, so each extra
        /// call to OnInit adds another copy of every handler.
        /// </summary>
        public override void OnInit()
        {
            data = Singleton<DataRun>.Instance.items;

            UserMan UserManager = Bean<UserMan>.Instance;

            // The cast is needed because Delegate.Combine returns the base Delegate type. The
            // combined delegate must be written back to the field, because delegates are
            // immutable.
            UserManager.OnDebugCommandSuccess = (FFAction<NetRoleData>)System.Delegate.Combine(UserManager.OnDebugCommandSuccess, new FFAction<NetRoleData>(RecvDebugCommandSuccess));
            UserManager.OnRoleBasicLoginSuccess = (FFAction<NetRoleData>)System.Delegate.Combine(UserManager.OnRoleBasicLoginSuccess, new FFAction<NetRoleData>(RecvRoleBasicLoginSuccess));
            UserManager.OnUserLogout = (FFAction)System.Delegate.Combine(UserManager.OnUserLogout, new FFAction(RecvRoleLogout));
        }

        /// <summary>
        /// Pack-wide event raised once per batch of changes. The null test covers the case where
        /// nothing has subscribed.
        /// </summary>
        public void BroadCastChangeEvent()
        {
            if (OnItemPackChanged != null)
                OnItemPackChanged();
        }

        /// <summary>
        /// Per-item event that reports the config id and the new absolute count of the changed
        /// stack; the count is 0 when the stack was removed.
        /// </summary>
        public void BroadCastItemChangeEvent(int itemId, int itemCount)
        {
            if (OnItemChanged != null)
                OnItemChanged(itemId, itemCount);
        }

        public void BroadCastItemUsed()
        {
            if (OnItemUsed != null)
            {
                OnItemUsed();
            }
        }

        /// <summary>
        /// Adds GetCount for every BagType value, so a bag with no package contributes 0. Example:
        /// 3 units in the main pack and 2 in another bag give 5.
        /// </summary>
        public int GetItemCountByID(int id)
        {
            int count = 0;
            foreach (BagType bagType in Enum.GetValues(typeof(BagType)))
            {
                count += GetCount(bagType, id);
            }
            return count;
        }
        /// <summary>
        /// Returns the uuid of whichever stack GetItemById finds first, or 0 when nothing matches.
        /// When several stacks share the config id, bag scan order and dictionary order decide
        /// which uuid comes back.
        /// </summary>
        public long GetUuidById(int id)
        {
            DataItem dataItem = GetItemById(id);
            return dataItem != null ? dataItem.uuid : 0;
        }
       

        /// <summary>
        /// Scans bags in ascending enum value order (the order Enum.GetValues returns) and returns
        /// the first DataItem whose config id matches. Bags without a package are skipped.
        /// </summary>
        public DataItem GetItemById(int id)
        {
            foreach (BagType bagType in Enum.GetValues(typeof(BagType)))
            {
                if (data.packages != null && data.packages.ContainsKey(bagType))
                {
                    foreach (KeyValuePair<long, DataItem> item in data.packages[bagType].items)
                    {
                        if (item.Value.id == id)
                            return item.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Checks each package in dictionary order and returns the first stack stored under this
        /// uuid, or null. It does not test data.packages for null, unlike GetItemById.
        /// </summary>
        public DataItem GetItemByUuid(long uuid)
        {
            foreach (DataPackage package in data.packages.Values)
            {
                if (package.items.ContainsKey(uuid))
                    return package.items[uuid];
            }
            return null;
        }

        /// <summary>
        /// Returns null when the store, its package table, the package or its item dictionary is
        /// null, and also when the uuid is not in that bag.
        /// </summary>
        public DataItem GetItem(BagType packageType, long uuid)
        {
            if (data == null || data.packages == null ||
                data.packages[packageType] == null ||
                data.packages[packageType].items == null)
                return null;

            // Looks the uuid up only in the named bag; an item stored under the same uuid in
            // another bag is not found here.
            if (data.packages[packageType].items.ContainsKey(uuid))
                return data.packages[packageType].items[uuid];
            else
                return null;
        }

        /// <summary>
        /// Collects every stack in one bag whose config id equals cfgId. Returns an empty TempList
        /// when the bag has no package.
        /// </summary>
        public TempList<DataItem> GetItems(BagType packageType, int cfgId)
        {
            TempList<DataItem> result = TempList<DataItem>.Alloc();
            if (data.packages.ContainsKey(packageType))
            {
                Dictionary<long, DataItem> ItemDict = data.packages[packageType].items;
                foreach (KeyValuePair<long, DataItem> kv in ItemDict)
                {
                    DataItem item = kv.Value;
                    if (item.id == cfgId)
                    {
                        result.Add(item);
                    }
                }
            }

            return result;
        }

        public ConfItem GetConfItemById(int id)
        {
            return Config.Get<ConfItem>(id);
        }

        /// <summary>
        /// 获得已经带有的道具数量 (不包括穿着的数量）
        /// </summary>
        /// <returns>The item count with cfg identifier.</returns>
        /// <param name="packageType">Package type.</param>
        /// <param name="cfgId">Cfg identifier.</param>
        public int GetItemCountWithCfgId(BagType packageType, int cfgId)
        {
            // Sums the count of every stack in the bag whose config id matches, with no test of
            // whether a stack is equipped. It gives the same total as GetCount, except that
            // GetCount also tolerates a null package table.
            int result = 0;
            if (data.packages.ContainsKey(packageType))
            {
                Dictionary<long, DataItem> ItemDict = data.packages[packageType].items;
                foreach (KeyValuePair<long, DataItem> kv in ItemDict)
                {
                    if (kv.Value.id == cfgId)
                    {
                        result += kv.Value.count;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one slot per uuid in the order the package's GetSortedList gives. Each slot is
        /// filled from GetItem for the same bag, and slots whose item has no config are dropped.
        /// </summary>
        public TempList<DataBagSlot> GetPageCells(BagType bagType)
        {
            TempList<DataBagSlot> result = TempList<DataBagSlot>.Alloc();

            if ((data != null) && (data.packages != null) && (data.packages.ContainsKey(bagType)))
            {
                List<long> uuids = data.packages[bagType].GetSortedList();
                for (int i = 0; i < uuids.Count; i++)
                {
                    long uuid = uuids[i];

                    // Unlike the type-filtered overload, this overload leaves the slot's id field
                    // unset.
                    DataBagSlot cell = new DataBagSlot();
                    cell.itemUuid = uuid;
                    cell.dataItem = GetItem(bagType, cell.itemUuid);
                    cell.bagType = bagType;
                    //防止返回空的数据产生的影响
                    if (cell.dataItem.Conf != null)
                        result.Add(cell);
                }
            }

            return result;
        }

        /// <summary>
        /// Wraps the single type in a one-element array so it can share the filtering and sorting
        /// of the array overload.
        /// </summary>
        public List<DataBagSlot> GetPageCells(BagType bagType, ConfItem.Type itemType)
        {
            return GetPageCells(bagType, new ConfItem.Type[] { itemType });
        }

        /// <summary>
        /// 获取背包装备，体系：暗器、头盔、戒指 等等
        /// </summary>
        public List<DataBagSlot> GetPageCells(BagType bagType, ConfItem.Type[] types)
        {
            // Returns a plain List rather than a TempList, so callers of this overload get a fresh
            // list each time.
            var result = new List<DataBagSlot>();
            if ((data != null) && (data.packages != null) && (data.packages.ContainsKey(bagType)))
            {
                var uuids = data.packages[bagType].GetSortedList();

                for (int i = 0; i < uuids.Count; i++)
                {
                    var uuid = uuids[i];

                    var item = GetItem(bagType, uuid);

                    // Keeps only items that have a config and whose config type is one of the
                    // requested types.
                    if (item.Conf != null && types.ContainsEx(item.Conf.type))
                    {
                        DataBagSlot cell = new DataBagSlot
                        {
                            itemUuid = uuid,
                            bagType = bagType,
                            dataItem = item,
                            id = item.id,
                        };
                        result.Add(cell);
                    }
                }

                // Re-sorts the kept slots by config id, ascending, so the sorted-list order
                // survives only among slots that share an id. List.Sort is unstable, so even slots
                // with equal ids may swap. Example: slots with ids 5, 3, 5 come out as 3, 5, 5.
                result.Sort((l, r) => comp(GetItem(bagType, l.itemUuid).id, GetItem(bagType, r.itemUuid).id));
            }         

            return result;
        }

        /// <summary>
        /// Three-way comparison built from relational tests rather than id1 - id2, so the result
        /// cannot overflow. Examples: comp(7, 3) = 1, comp(3, 7) = -1, comp(4, 4) = 0.
        /// </summary>
        public int comp(int id1,int id2)
        {
            if (id1 > id2)
                return 1;
            else
                return id1 < id2 ? -1 : 0;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made through it change the store.
        /// The dictionary indexer throws KeyNotFoundException when the bag has no package.
        /// </summary>
        public Dictionary<long, DataItem> GetPackageItems(BagType type)
        {
            return data.packages[type].items;
        }

        /// <summary>
        /// Live dictionary of the magic stone bag; the same caveats as GetPackageItems apply.
        /// </summary>
        public Dictionary<long, DataItem> GetMagicStones()
        {
            return data.packages[BagType.MAGICSTONE_PACK].items;
        }

        /// <summary>
        /// Live dictionary of the magic bag; the same caveats as GetPackageItems apply.
        /// </summary>
        public Dictionary<long, DataItem> GetMagics()
        {
            return data.packages[BagType.MAGIC_PACK].items;
        }

        /// <summary>
        /// Filters the main pack by each item's Type property. Captain items stored in other bags
        /// are not included.
        /// </summary>
        public TempList<DataItem> GetAllCaptainItems()
        {
            TempList<DataItem> result = TempList<DataItem>.Alloc();
            if (data.packages.ContainsKey(BagType.MAIN_PACK))
            {
                Dictionary<long, DataItem> ItemDict = data.packages[BagType.MAIN_PACK].items;
                foreach (KeyValuePair<long, DataItem> kv in ItemDict)
                {
                    if (kv.Value.Type == ConfItem.Type.ITEM_TYPE_CAPTAIN)
                    {
                        result.Add(kv.Value);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Counts stacks, not units: a stack of 5 gems counts once. Example: with quality 3 and gem
        /// stacks of quality 2, 3 and 4, the result is 2, because the test is
        /// greater-than-or-equal.
        /// </summary>
        public int CountOfGemWithQuality(int quality)
        {
            int result = 0;
            if (data.packages.ContainsKey(BagType.GEM_PACK))
            {
                Dictionary<long, DataItem> ItemDict = data.packages[BagType.GEM_PACK].items;
                foreach (KeyValuePair<long, DataItem> kv in ItemDict)
                {
                    if (kv.Value.Quality >= quality)
                        result++;
                }
            }
            return result;
        }

        /// <summary>
        /// An item is included only when its runtime class is DataItemTreasureFragment and its Type
        /// also reports a treasure fragment.
        /// </summary>
        public TempList<DataItemTreasureFragment> GetAllTreasureFragments()
        {
            TempList<DataItemTreasureFragment> result = TempList<DataItemTreasureFragment>.Alloc();
            if (data.packages.ContainsKey(BagType.MAIN_PACK))
            {
                Dictionary<long, DataItem> ItemDict = data.packages[BagType.MAIN_PACK].items;
                foreach (var kv in ItemDict.Values)
                {
                    DataItemTreasureFragment fragment = kv as DataItemTreasureFragment;
                    if (fragment != null && fragment.Type == ConfItem.Type.ITEM_TYPE_TREASURE_FRAGMENT)
                    {
                        result.Add(fragment);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Scans the main-pack hero-material slots (sorted by config id) and returns true as soon
        /// as one of them can be composed.
        /// </summary>
        public bool GetCanHeroFragmentCompose(bool ignoreHeroColor = true)
        {
            ConfItem.Type[] types = new ConfItem.Type[] { ConfItem.Type.ITEM_TYPE_HERO_MATERIAL };
            var items = GetPageCells(BagType.MAIN_PACK, types);
            for (int i = 0; i < items.Count; i++)
            {
                var cell = items[i];
                if (cell == null)
                    continue;
                if (GetCanHeroFragmentCompose(cell.itemUuid, ignoreHeroColor))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// An item qualifies only when it is in the main pack and its config is a hero fragment
        /// config.
        /// </summary>
        public bool GetCanHeroFragmentCompose(long uuid, bool ignoreHeroColor = true)
        {
            var item = GetItem(BagType.MAIN_PACK, uuid);
            if (item == null)
                return false;

            var pieceConf = item.Conf as ConfItemHeroFragment;
            if (pieceConf == null)
                return false;

            // 设置了 ignoreHeroColor, 或者该材料对应的英雄是 UR 或者 SSR ，这个时候可以经过滤，显示出来	
            if (!ignoreHeroColor)
            {
                // Only when ignoreHeroColor is false, the target hero's init_star must be strictly
                // above the configured threshold. A missing hero config disqualifies the item.
                ConfHero conf = Config.Get<ConfHero>(pieceConf.hero_id);
                if (conf == null)
                    return false;

                if (!(conf.init_star > Config.itemconst.hero_frag_star_hint_threshold))
                    return false;
            }

            // 合成需要的碎片数，小于等于拥有的碎片数量，且英雄不存在	
            var num = GetCount(BagType.MAIN_PACK, pieceConf.id);
            // The owned total adds every main-pack stack of this fragment's config id, not only
            // the stack at this uuid. Example: 30 needed and stacks of 20 and 15 give 35, which is
            // enough, but only if the player has no hero with that hero_id yet.
            return pieceConf.req_fragment_count_to_convert <= num && !HasAnyHero(pieceConf.hero_id);
        }

        /// <summary>
        /// The predicate is created once and reads findHeroId each time it runs, so HasAnyHero must
        /// store the id in this field before handing the predicate to HeroMan.
        /// </summary>
        private static int findHeroId;
        private static Predicate<DataHero> hasHero = (d) => { return d.cfgId == findHeroId; };

        /// <summary>
        /// Calls HeroMan.CheckAugiteHero first, then sets the shared findHeroId and asks HeroMan
        /// whether any owned hero's cfgId matches.
        /// </summary>
        public static bool HasAnyHero(int heroId)
        {
            HeroMan.CheckAugiteHero(heroId, false);
            findHeroId = heroId;
            return Bean<HeroMan>.Instance.HasAnyHero(hasHero);
        }

        /// <summary>
        /// Merges each bonus in from into target by (bonus_type, bonus_id): a match gets its count
        /// increased, and a new key is appended as a Clone, so later merges never change the
        /// caller's from entries. Example: target [item 5 ×2] plus from [item 5 ×3, cash ×10] gives
        /// [item 5 ×5, cash ×10]. A null from merges nothing.
        /// </summary>
        public static void MergeConfBonus(List<ConfBonus> target, IList<ConfBonus> from)
        {
            if (target == null)
                target = new List<ConfBonus>();
            for (int i = 0; from != null && i < from.Count; i++)
            {
                // Duplicate keys inside from fold together, because the clone appended for the
                // first one is found again for the second.
                ConfBonus cbFind = target.Find(o => o.bonus_type == from[i].bonus_type && o.bonus_id == from[i].bonus_id);
                if (cbFind == null)
                {
                    target.Add(from[i].Clone());
                    continue;
                }
                cbFind.bonus_count += from[i].bonus_count;
            }
        }

        /// <summary>
        /// Returns cb.Clone(); a null cb throws a NullReferenceException.
        /// </summary>
        public static ConfBonus CopyConfBonus(ConfBonus cb)
        {
            return cb.Clone();
        }

        /// <summary>
        /// Casts the raw int type to EGoodsType and defers to the typed overload. No range check is
        /// made on the integer.
        /// </summary>
        public static ConfBonus NewConfBounus(int type, int id, int count, int up = 0, bool highlight = false)
        {
            return ItemMan.NewConfBounus((EGoodsType)type, id, count, up, highlight);
        }

        /// <summary>
        /// Fills a new ConfBonus from the arguments; up goes to up_float, and up and highlight
        /// default to 0 and false.
        /// </summary>
        public static ConfBonus NewConfBounus(EGoodsType type, int id, int count, int up = 0, bool highlight = false)
        {
            ConfBonus cb = new ConfBonus();
            cb.bonus_type = type;
            cb.bonus_id = id;
            cb.bonus_count = count;
            cb.up_float = up;
            cb.highlight = highlight;
            return cb;
        }

        /// <summary>
        /// 背包装备碎片是否可以合成
        /// </summary>
        /// <returns></returns>
        public bool GetCanEquipmentFragmentCompose()
        {
            // Same scan as the hero version: it returns true at the first main-pack
            // equipment-material slot that can be composed.
            ConfItem.Type[] types = new ConfItem.Type[] { ConfItem.Type.ITEM_TYPE_EQUIP_MATERIAL };
            var items = GetPageCells(BagType.MAIN_PACK, types);
            for (int i = 0; i < items.Count; i++)
            {
                var cell = items[i];
                if (cell == null)
                    continue;
                if (GetCanEquipmentFragmentCompose(cell.itemUuid))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 背包第i个装备碎片是否可以合成
        /// </summary>
        /// <returns></returns>
        public bool GetCanEquipmentFragmentCompose(long uuid)
        {
            // Returns false for unknown uuids or non-fragment configs. Otherwise it compares
            // compose_need_count with the total of all main-pack stacks of that fragment id.
            // Example: 10 needed and stacks of 6 and 4 give true.
            var item = GetItem(BagType.MAIN_PACK, uuid);
            if (item == null)
                return false;

            var pieceConf = item.Conf as ConfItemEquipmentFragment;
            if (pieceConf == null)
                return false;

            return pieceConf.compose_need_count <= GetCount(BagType.MAIN_PACK, pieceConf.id);
        }

        /// <summary>
        /// 获取背包经常满时的提示值
        /// </summary>
        /// <returns>The package warning count.</returns>
        /// <param name="type">Type.</param>
        public int GetPackageWarningCount(ConfBagConst.PocketType type)
        {
            // Returns client_warn_count from the first bag_settings entry whose pocket_type
            // matches, or 0 when no entry matches.
            int warningCount = 0;
            var bagConf = Config.bagconst;
            for (int i = 0; i < bagConf.bag_settings.Length; i++)
            {
                if (bagConf.bag_settings[i].pocket_type == type)
                {
                    warningCount = bagConf.bag_settings[i].client_warn_count;
                    break;
                }
            }
            return warningCount;
        }

        /// <summary>
        /// An expiredTime of 0 means the item never expires. Only change cards are tested against
        /// the clock, so any other type with a nonzero expiredTime still reports false here.
        /// </summary>
        public bool IsItemExpired(DataItem item)
        {
            //永久一直存在
            if (item.expiredTime == 0)
                return false;
            if (item.Type == ConfItem.Type.ITEM_TYPE_CHANGE_CARD)
            {
                long now = Bean<TimeMan>.Instance.Now;
                // expiredTime is divided by 1000 before the comparison with TimeMan.Now. Example:
                // expiredTime 5,000,000 becomes 5000, which counts as expired once Now reaches
                // 5000.
                if (item.expiredTime / 1000 <= now)
                    return true;
            }
            return false;
        }

        //用于FocusView中的物品名字
        public string GoodsName(EGoodsType type, int id)
        {
            // Currencies get their names from CurrencyMan. Items, gift bags and joycard odds use
            // the ConfItem coloured name, and the other supported kinds read their own config or,
            // for eidolons, EidolonMan. A missing config gives an empty string, as does any
            // unsupported type.
            switch (type)
            {
                case EGoodsType.GOODS_CASH:
                case EGoodsType.GOODS_MONEY:
                case EGoodsType.GOODS_EXP:
                case EGoodsType.GOODS_HERO_POINT:
                case EGoodsType.GOODS_SKILL_POINT:
                case EGoodsType.GOODS_ACTIVITY_POINT:
                case EGoodsType.GOODS_ACHIEVEMENT_POINT:
                case EGoodsType.GOODS_SPIRIT:
                case EGoodsType.GOODS_MYSTERIOUS_MONEY:
                case EGoodsType.GOODS_ARENA_MONEY:
                case EGoodsType.GOODS_TOWER_MONEY:
                case EGoodsType.GOODS_TOWER_POINT:
                case EGoodsType.GOODS_STAMINA:
                case EGoodsType.GOODS_PRESTIGE:
                case EGoodsType.GOODS_CHAT_ENERGY:
                case EGoodsType.GOODS_VIP_EXP:
                case EGoodsType.GOODS_FACTION_MONEY:
                case EGoodsType.GOODS_HONOUR_POINT:
                case EGoodsType.GOODS_SHOP_CASH:
                case EGoodsType.GOODS_FACTION_TECH_POINT:
                case EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN:
                case EGoodsType.GOODS_GEM_COIN:
                case EGoodsType.GOODS_POPULARIZING_POINT:
                case EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY:
                case EGoodsType.GOODS_FACTION_TRANSPORT_SCORE:
                case EGoodsType.GOODS_FACTION_FUNDS:
                case EGoodsType.GOODS_FACTION_WAR_SCORE:
                case EGoodsType.GOODS_STOCK_FUND:
                case EGoodsType.GOODS_SUMMON_COIN:
                case EGoodsType.GOODS_PET_COIN:
                    return Bean<CurrencyMan>.Instance.GetCurrencyName(type);
                case EGoodsType.GOODS_ITEM:
                case EGoodsType.GOODS_GIFT_BAG:
                case EGoodsType.GOODS_JOYCARD_ODDS:
                    {
                        ConfItem item = Config.Get<ConfItem>(id);
                        return item != null ? item.NameWithColor : string.Empty;
                    }
                case EGoodsType.GOODS_HERO:
                    ConfHero hero = Config.Get<ConfHero>(id);
                    return hero != null ? hero.NameWithColor : string.Empty;
                case EGoodsType.GOODS_EIDOLON:
                    DataEidolon eidolon = Bean<EidolonMan>.Instance.GetEidolonById(id);
                    return eidolon != null ? eidolon.Name : string.Empty;
                case EGoodsType.GOODS_TITLE:
                    ConfTitle title = Config.Get<ConfTitle>(id);
                    return title != null ? title.Name : string.Empty;
                case EGoodsType.GOODS_FASHION:
                    ConfHeroFashion fashion = Config.Get<ConfHeroFashion>(id);
                    return fashion != null ? fashion.Name : string.Empty;
                case EGoodsType.GOODS_GALLERY:
                    ConfGallery gallery = Config.Get<ConfGallery>(id);
                    return gallery != null ? gallery.Name : string.Empty;
                case EGoodsType.GOODS_PET:
                    ConfPet pet = Config.Get<ConfPet>(id);
                    return pet != null ? pet.NameWithColor : string.Empty;
                case EGoodsType.GOODS_DECORATION_PAPER:
                    var paper = Config.Get<ConfHomeLandDecorationPaper>(id);
                    return paper != null ? paper.NameWithColor : string.Empty;
                case EGoodsType.GOODS_DECORATION_GOODS:
                    var item2 = Config.Get<ConfHomeLandDecorationItem>(id);
                    return item2 != null ? item2.NameWithColor : string.Empty;
                case EGoodsType.GOODS_TIME_SECOND:
                case EGoodsType.GOODS_BOUNTY_MISSION_MONEY:
                case EGoodsType.GOODS_CHANGE_MAINHERO_ID:
                case EGoodsType.GOODS_HERO_TRIAL_CLEANOUT_VALUE:
                case EGoodsType.GOODS_FACTION_BATTLE_COUNT:
                case EGoodsType.GOODS_TOURNAMENT_CHALLENGE_COUNT:
                case EGoodsType.GOODS_ENDLESS_CHALLENGE_BATTLE_VALUE:
                case EGoodsType.GOODS_ENDLESS_CHALLENGE_RESET_VALUE:
                case EGoodsType.GOODS_WORLD_BOSS_CHALLENGE_COUNT:
                case EGoodsType.GOODS_FEATURE_POINT:
                case EGoodsType.GOODS_TOP_ARENA_BATTLE_COUNT:
                case EGoodsType.GOODS_TOP_TOURNAMENT_CHALLENGE_COUNT:
                case EGoodsType.GOODS_TEAM_RANDOM_DUNGEON_AWARD_COUNT:
                case EGoodsType.GOODS_SERVER_BATTLE_CHALLENGE_COUNT:
                case EGoodsType.GOODS_AUGITE:
                // Every unsupported type, listed or not, logs a warning and falls out of the
                // switch to the empty-string return.
                default:
                    LogMan.Warning("type = " + type.ToString() + "，尚未支持的枚举");
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Mirrors GoodsName but returns plain Name values. Two currency types are grouped
        /// differently: bounty mission money is treated as a currency here but is unsupported in
        /// GoodsName, and popularizing points are the other way round.
        /// </summary>
        public string GoodsNameWithoutColor(EGoodsType type, int id)
        {
            switch (type)
            {
                case EGoodsType.GOODS_CASH:
                case EGoodsType.GOODS_MONEY:
                case EGoodsType.GOODS_EXP:
                case EGoodsType.GOODS_HERO_POINT:
                case EGoodsType.GOODS_SKILL_POINT:
                case EGoodsType.GOODS_ACTIVITY_POINT:
                case EGoodsType.GOODS_ACHIEVEMENT_POINT:
                case EGoodsType.GOODS_SPIRIT:
                case EGoodsType.GOODS_MYSTERIOUS_MONEY:
                case EGoodsType.GOODS_ARENA_MONEY:
                case EGoodsType.GOODS_TOWER_MONEY:
                case EGoodsType.GOODS_TOWER_POINT:
                case EGoodsType.GOODS_STAMINA:
                case EGoodsType.GOODS_BOUNTY_MISSION_MONEY:
                case EGoodsType.GOODS_PRESTIGE:
                case EGoodsType.GOODS_CHAT_ENERGY:
                case EGoodsType.GOODS_VIP_EXP:
                case EGoodsType.GOODS_FACTION_MONEY:
                case EGoodsType.GOODS_HONOUR_POINT:
                case EGoodsType.GOODS_SHOP_CASH:
                case EGoodsType.GOODS_FACTION_TECH_POINT:
                case EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN:
                case EGoodsType.GOODS_GEM_COIN:
                case EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY:
                case EGoodsType.GOODS_FACTION_TRANSPORT_SCORE:
                case EGoodsType.GOODS_FACTION_FUNDS:
                case EGoodsType.GOODS_FACTION_WAR_SCORE:
                case EGoodsType.GOODS_STOCK_FUND:
                case EGoodsType.GOODS_SUMMON_COIN:
                case EGoodsType.GOODS_PET_COIN:
                    return Bean<CurrencyMan>.Instance.GetCurrencyName(type);
                case EGoodsType.GOODS_ITEM:
                case EGoodsType.GOODS_GIFT_BAG:
                case EGoodsType.GOODS_JOYCARD_ODDS:
                    {
                        ConfItem item = Config.Get<ConfItem>(id);
                        return item != null ? item.Name : string.Empty;
                    }
                case EGoodsType.GOODS_HERO:
                    ConfHero hero = Config.Get<ConfHero>(id);
                    return hero != null ? hero.Name : string.Empty;
                case EGoodsType.GOODS_EIDOLON:
                    DataEidolon eidolon = Bean<EidolonMan>.Instance.GetEidolonById(id);
                    return eidolon != null ? eidolon.Name : string.Empty;
                case EGoodsType.GOODS_TITLE:
                    ConfTitle title = Config.Get<ConfTitle>(id);
                    return title != null ? title.Name : string.Empty;
                case EGoodsType.GOODS_FASHION:
                    ConfHeroFashion fashion = Config.Get<ConfHeroFashion>(id);
                    return fashion != null ? fashion.Name : string.Empty;
                case EGoodsType.GOODS_GALLERY:
                    ConfGallery gallery = Config.Get<ConfGallery>(id);
                    return gallery != null ? gallery.Name : string.Empty;
                case EGoodsType.GOODS_PET:
                    ConfPet pet = Config.Get<ConfPet>(id);
                    return pet != null ? pet.Name : string.Empty;
                case EGoodsType.GOODS_DECORATION_PAPER:
                    var paper = Config.Get<ConfHomeLandDecorationPaper>(id);
                    return paper != null ? paper.Name : string.Empty;
                case EGoodsType.GOODS_DECORATION_GOODS:
                    var item2 = Config.Get<ConfHomeLandDecorationItem>(id);
                    return item2 != null ? item2.Name : string.Empty;

                case EGoodsType.GOODS_TIME_SECOND:
                case EGoodsType.GOODS_CHANGE_MAINHERO_ID:
                case EGoodsType.GOODS_HERO_TRIAL_CLEANOUT_VALUE:
                case EGoodsType.GOODS_FACTION_BATTLE_COUNT:
                case EGoodsType.GOODS_TOURNAMENT_CHALLENGE_COUNT:
                case EGoodsType.GOODS_ENDLESS_CHALLENGE_BATTLE_VALUE:
                case EGoodsType.GOODS_ENDLESS_CHALLENGE_RESET_VALUE:
                case EGoodsType.GOODS_WORLD_BOSS_CHALLENGE_COUNT:
                case EGoodsType.GOODS_FEATURE_POINT:
                case EGoodsType.GOODS_POPULARIZING_POINT:
                case EGoodsType.GOODS_TOP_ARENA_BATTLE_COUNT:
                case EGoodsType.GOODS_TOP_TOURNAMENT_CHALLENGE_COUNT:
                case EGoodsType.GOODS_TEAM_RANDOM_DUNGEON_AWARD_COUNT:
                case EGoodsType.GOODS_SERVER_BATTLE_CHALLENGE_COUNT:
                case EGoodsType.GOODS_AUGITE:
                default:
                    LogMan.Warning("type = " + type.ToString() + "，尚未支持的枚举");
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// An id of 0 or less returns null before any lookup. Only eidolons, heroes and items
        /// resolve to an icon path, with heroes using MainIcon. Every other type, and any missing
        /// config, yields null.
        /// </summary>
        public string GoodsIcon(EGoodsType type, int id)
        {
            if (id <= 0)
                return null;

            if (type == EGoodsType.GOODS_EIDOLON)
            {
                ConfEidolon conf = Config.Get<ConfEidolon>(id);
                if (conf != null)
                    return conf.icon_path;
            }
            else if (type == EGoodsType.GOODS_HERO)
            {
                ConfHero conf = Config.Get<ConfHero>(id);
                if (conf != null)
                    return conf.MainIcon;
            }
            else if (type == EGoodsType.GOODS_ITEM)
            {
                ConfItem conf = Config.Get<ConfItem>(id);
                if (conf != null)
                    return conf.icon_path;
            }

            return null;
        }

        /// <summary>
        /// Returns an empty string for any type not listed, and for items, eidolons or heroes whose
        /// config is missing. countNeed chooses between a localized key formatted with count and a
        /// plain name key.
        /// </summary>
        public string GoodsDesc(EGoodsType type, int id, int count, bool countNeed = false)
        {
            string strReturn = "";

            switch (type)
            {
                case EGoodsType.GOODS_SKILL_POINT:
                case EGoodsType.GOODS_SPIRIT:
                case EGoodsType.GOODS_MYSTERIOUS_MONEY:
                case EGoodsType.GOODS_TOWER_MONEY:
                case EGoodsType.GOODS_TOWER_POINT:
                case EGoodsType.GOODS_STAMINA:
                case EGoodsType.GOODS_FACTION_MONEY:
                case EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN:
                case EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY:
                case EGoodsType.GOODS_STOCK_FUND:
                case EGoodsType.GOODS_SUMMON_COIN:
                case EGoodsType.GOODS_PET_COIN:
                    strReturn = Bean<CurrencyMan>.Instance.GetCurrencyDesc(type);
                    break;
                case EGoodsType.GOODS_CASH:
                case EGoodsType.GOODS_SHOP_CASH:
                    // Example: with countNeed true and count 100, the result is
                    // Locale.L("ui.common.bonus.desc.cash", 100); with countNeed false, the count
                    // is ignored.
                    strReturn = countNeed ? Locale.L("ui.common.bonus.desc.cash", count) : Locale.L("ui.common.bonus.name.cash");
                    break;
                case EGoodsType.GOODS_EXP:
                    strReturn = countNeed ? Locale.L("ui.common.bonus.desc.exp", count) : Locale.L("ui.common.bonus.name.exp");
                    break;
                case EGoodsType.GOODS_MONEY:
                    strReturn = countNeed ? Locale.L("ui.common.bonus.desc.money", count) : Locale.L("ui.common.bonus.name.money");
                    break;
                case EGoodsType.GOODS_OPEN_MAGIC_STONE:
                    strReturn = Locale.L("ui.common.bonus.name.open.magic.stone");
                    break;
                case EGoodsType.GOODS_OPEN_MAGIC_STONE_COMPOSE:
                    strReturn = Locale.L("ui.common.bonus.name.open.magic.stone.compose");
                    break;
                case EGoodsType.GOODS_OPEN_MAGIC_STONE_UPGRADE:
                    strReturn = Locale.L("ui.common.bonus.name.open.magic.stone.upgrade");
                    break;
                case EGoodsType.GOODS_PARTNER:
                    strReturn = Locale.L("ui.common.bonus.name.partner");
                    break;
                case EGoodsType.GOODS_ITEM:
                case EGoodsType.GOODS_GIFT_BAG:
                    ConfItem confGoods = Config.Get<ConfItem>(id);
                    if (confGoods != null)
                    {
                        // Items pass Description1 together with the count into the localized
                        // format when countNeed is true; otherwise Description1 is returned as is.
                        strReturn = countNeed ? Locale.L("ui.common.bonus.desc.item", confGoods.Description1, count) : confGoods.Description1;
                    }
                    break;
                case EGoodsType.GOODS_ACTIVITY_POINT:
                    strReturn = countNeed ? Locale.L("ui.common.bonus.desc.activity.point", count) : Locale.L("ui.common.bonus.name.activity.point");
                    break;
                case EGoodsType.GOODS_ACHIEVEMENT_POINT:
                    strReturn = countNeed ? Locale.L("ui.common.bonus.desc.achievement.point", count) : Locale.L("ui.common.bonus.name.achievement.point");
                    break;
                case EGoodsType.GOODS_EIDOLON:
                    ConfEidolon confEidolon = Config.Get<ConfEidolon>(id);
                    if (confEidolon != null)
                    {
                        // The eidolon description is returned without going through Locale.L,
                        // while the hero's desc1 below is passed through Locale.L as a key.
                        strReturn = confEidolon.Description;
                    }
                    break;
                case EGoodsType.GOODS_HERO:
                    ConfHero confHero = Config.Get<ConfHero>(id);
                    if (confHero != null)
                    {
                        strReturn = Locale.L(confHero.desc1);
                    }

                    break;
            }
            return strReturn;
        }

        /// <summary>
        /// Unpacks the bonus into GoodsDesc's arguments. A null bonus returns an empty string.
        /// </summary>
        public string BonusDesc(ConfBonus bonus, bool countNeed = false)
        {
            if (bonus != null)
                return GoodsDesc(bonus.bonus_type, bonus.bonus_id, bonus.bonus_count, countNeed);

            return "";
        }

        /// <summary>
        /// Applies one server record in which costItem.count is the new absolute count, not a
        /// delta. Existing stack with count 0: removed. Existing stack with a positive count:
        /// updated in place. Absent stack with a positive count: inserted. Absent stack with count
        /// 0, or a bag with no package: ignored with no event.
        /// </summary>
        void UpdateLocalDataImpl(BagType packageType, DataItem costItem)
        {
            if (data.packages.ContainsKey(packageType))
            {
                Dictionary<long, DataItem> ItemDict = data.packages[packageType].items;
                DataItem updateItemTemp = null;
                // Existing stacks keep their DataItem object and only count and Extra are
                // overwritten, so references held elsewhere see the new values.
                if (ItemDict.TryGetValue(costItem.uuid, out updateItemTemp) && updateItemTemp != null)
                {
                    if (costItem.count == 0)
                    {
                        ItemDict.Remove(costItem.uuid);
                        BroadCastItemChangeEvent(costItem.id, 0);
                    }
                    else
                    {
                        // CheckNewGiftRecved must run before the count is overwritten, because it
                        // needs the old count to tell a gain from a loss. Example: old 3, new 5 is
                        // a gain.
                        CheckNewGiftRecved(updateItemTemp, updateItemTemp.count, costItem.count);
                        updateItemTemp.count = costItem.count;
                        updateItemTemp.Extra = costItem.Extra;
                        BroadCastItemChangeEvent(costItem.id, costItem.count);
                    }
                }
                else if (costItem.count > 0)
                {
                    // CreateItemData创建出来的DataItem中记得添加intence的信息，使用时一定用这个方法构建
                    if (!ItemDict.ContainsKey(costItem.uuid))
                    {
                        // The incoming object itself becomes the stored item. The gift check then
                        // treats the whole count as newly gained, from 0.
                        ItemDict.Add(costItem.uuid, costItem);
                        CheckNewGiftRecved(costItem, 0, costItem.count);
                        BroadCastItemChangeEvent(costItem.id, costItem.count);
                    }
                }
            }
        }

        /// <summary>
        /// Null entries in the array are skipped. The pack-wide event fires once after the loop,
        /// even when the array is null or empty.
        /// </summary>
        public void UpdateLocalData(BagType bagType, DataItem[] costItems)
        {
            if (costItems != null)
            {
                for (int i = 0; i < costItems.Length; i++)
                {
                    DataItem costItem = costItems[i];
                    if (costItem != null)
                        UpdateLocalDataImpl(bagType, costItem);
                }
            }

            // 不是每一个UpdateLocalDataImpl都触发事件来进行一一优化
            BroadCastChangeEvent();
        }

        /// <summary>
        /// Each entry names a bag by its integer type and carries changed items that NetDataUtil
        /// converts before they are applied. TaskMan is told about a gem gain or loss after each
        /// gem bag entry is applied.
        /// </summary>
        public void ProcessBagChanges(System.Collections.Generic.List<LANRAREL.Realm.GRoleBagItemChange> bagChanges)
        {
            for (int i = 0; i < bagChanges.Count; i++)
            {
                // 更新包裹的物品信息
                UpdateLocalData((BagType)bagChanges[i].type, NetDataUtil.ToChangedDataItems(bagChanges[i].gItems));
                if (bagChanges[i].type == (int)BagType.GEM_PACK)
                    Bean<TaskMan>.Instance.OnGemGetOrVanish();
            }
        }

        /// <summary>
        /// Login replaces the entire store with the server snapshot and raises the pack-wide event;
        /// per-item events are not raised for this.
        /// </summary>
        private void RecvRoleBasicLoginSuccess(NetRoleData income)
        {
            data.Set(income.items);
            BroadCastChangeEvent();
        }

        /// <summary>
        /// Logout empties the store without raising any event.
        /// </summary>
        private void RecvRoleLogout()
        {
            data.Clear();
        }

        // sync 包裹的情况来看，这个接口占用的比较多，有可能平时不用
        private void RecvDebugCommandSuccess(NetRoleData income)
        {
            // Replaces the store like login does, then walks the incoming main pack and registers
            // each recommended gift whose open conditions are already met, just as
            // CheckNewGiftRecved does for a single gain.
            data.Set(income.items);
            BroadCastChangeEvent();

            //如果是礼包类型，并且是推荐礼包，第一次登陆时，加到临时数据中
            foreach (var dataItem in income.items.packages[BagType.MAIN_PACK].items)
            {
                if (dataItem.Value.Type == ConfItem.Type.ITEM_TYPE_GIFT)
                {
                    var confItemGift = dataItem.Value.Conf as ConfItemGift;
                    if (confItemGift != null && confItemGift.isRecommend)
                    {
                        if (DelayGiftCanUseWithoutOpenType(dataItem.Value))
                            OnRecvNewGift(confItemGift);
                    }
                    continue;
                }
            }
        }

        /// <summary>
        /// Like GetCount, but a matching stack counts only while it is not equipped. Example: two
        /// equipment stacks of id 100 with count 1 each, one of them equipped, give 1.
        /// </summary>
        public int GetCountUnEquipted(BagType packType, int costId)
        {
            int count = 0;
            if ((data.packages != null) && (data.packages.ContainsKey(packType)))
            {
                Dictionary<long, DataItem> ItemDict = data.packages[packType].items;
                foreach (KeyValuePair<long, DataItem> package in ItemDict)
                {
                    if (package.Value.id == costId)
                    {
                        switch (packType)
                        {
                            case BagType.TREASURE_PACK:
                                if (!Bean<TreasureMan>.Instance.IsEquippedOnAnyHero(package.Value.uuid))
                                {
                                    count += package.Value.count;
                                }
                                break;
                            case BagType.EQUIPMENT_PACK:
                                if (!Bean<EquipmentMan>.Instance.IsEquippedOnAnyHero(package.Value.uuid))
                                {
                                    count += package.Value.count;
                                }
                                break;
                            case BagType.GEM_PACK:
                                if (!Bean<ItemGemMan>.Instance.IsGemEquiped(package.Value.uuid))
                                {
                                    count += package.Value.count;
                                }
                                break;
                            // Bags other than treasure, equipment and gem add nothing, and they
                            // log one warning per matching stack.
                            default:
                                LogMan.Warning($"Unimplemented branch where packType == {packType}");
                                break;
                        }
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Adds the counts of all stacks with this config id in one bag. Returns 0 when the package
        /// table is null or the bag is absent.
        /// </summary>
        public int GetCount(BagType packType, int costId)
        {
            int count = 0;
            if ((data.packages != null) && (data.packages.ContainsKey(packType)))
            {
                Dictionary<long, DataItem> ItemDict = data.packages[packType].items;
                foreach (KeyValuePair<long, DataItem> package in ItemDict)
                {
                    if (package.Value.id == costId)
                        count += package.Value.count;
                }
            }
            return count;
        }



        /// <summary>
        /// 判断随机礼包生成的物品是否包含随机类型的物品
        /// </summary>
        public bool IsGiftContainedRandomItem(ConfItemGift confItemGift)
        {
            // Returns true as soon as one contained bonus has the random goods type, and false for
            // a gift with no contained items.
            int len = confItemGift.contained_items.Length;
            for (int i = 0; i < len; ++i)
            {
                if (confItemGift.contained_items[i].bonus.bonus_type == EGoodsType.GOODS_TYPE_RANDOM)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Negative counts are spending and add their magnitude to the running total. Example: -30
        /// adds 30, while 0 or 20 leave it unchanged.
        /// </summary>
        private void SynConsumedCash(int count)
        {
            //负数为消耗
            if (count >= 0) return;
            ConsumedCashFromLastSync -= count;
        }

        /// <summary>
        /// Applies one server cost/bonus result in a fixed order: currencies and exp, heroes,
        /// eidolons, captains, titles, fashions, absolute current values, bag notices, bag changes,
        /// specific bonuses, effects, prestige, closeness, then Lua hooks. RoleMan's change event
        /// is switched off during all of it and broadcast once at the end. A null result returns
        /// before the switch is touched.
        /// </summary>
        public void SynGCostOrBonusResultData(LANRAREL.Realm.GCostOrBonusResult r)
        {
            if (r == null)
                return;

            //禁用事件，外层会统一发送该事件
            Bean<RoleMan>.Instance.enableBroadCastChangeEvent = false;

            // Money is applied as a signed delta. A negative balance afterwards raises a bug
            // report but does not stop the sync.
            Bean<RoleMan>.Instance.AddMoney(MoneyType.MONEY, r.money);
            if (Bean<RoleMan>.Instance.Money < 0)
            {
                Bean<BugReportMan>.Instance.SendBugReport(BugType.CoinLessThanZero, "金币为负数了，请相关程序进行检查");
            }
            // Chat notices are only posted for positive amounts, so costs, which arrive as
            // negative deltas, produce no notice.
            AddBonusToChatPublic(EGoodsType.GOODS_MONEY, r.money, 0);
            // Cash also feeds the consumed-cash total through SynConsumedCash, which only counts
            // negative deltas.
            Bean<RoleMan>.Instance.AddMoney(MoneyType.CASH, r.cash);
            AddBonusToChatPublic(EGoodsType.GOODS_CASH, r.cash, 0);
            SynConsumedCash(r.cash);

            // Experience goes through RoleMan.AddExp. As with money, only a positive amount
            // reaches the chat.
            Bean<RoleMan>.Instance.AddExp(r.exp);
            AddBonusToChatPublic(EGoodsType.GOODS_EXP, r.exp, 0);

            //这里有的（比如副本Exit时候）会有Role相关的更新，比如Exp//
            for (int i = 0; i < r.heros.Count; i++)
            {
                //引用为0的Hero 不处理  从UI界面看，配置错误，有是upvalue的情况
                // 客户端测试，修改tbl_item_bonus 来测试，r.heros[i].uuid 为0
                if (r.heros[i].uuid == 0)
                    continue;

                // datahero自备数据空，清理內存 (神器消耗，这样才能自动卸下神器)
                if (r.heros[i].is_delete)
                    Bean<HeroMan>.Instance.Remove(r.heros[i].uuid);
                // datahero是碎片类型的则需要特殊的处理
                else if (r.heros[i].is_fragment)
                    Bean<TrackerMan>.Instance.AddHeroToFragment(r.heros[i]);
                else
                {
                    // Entries with uuid 0 were skipped above, deletions go to HeroMan.Remove, and
                    // fragment-type entries go to TrackerMan. All other entries are converted,
                    // added to HeroMan and announced in chat unless they are the main hero.
                    DataHero dataHero = NetDataUtil.ToDataHero(r.heros[i]);
                    Bean<HeroMan>.Instance.Add(dataHero);
                    // 除了主角之外，获得新英雄飘新英雄的缩略图
                    if (dataHero != null && !dataHero.IsMainHero) AddBonusToChatPublic(EGoodsType.GOODS_HERO, 1, r.heros[i].heroid);
                    // 如果{dataHero}变化，会同时调用到相关的属性变化

                    DataCaptain dataCaptain = Bean<CaptainMan>.Instance.GetDataCaptain(dataHero.cfgId);
                    // An attribute message is posted only when CaptainMan has captain data for
                    // this hero's config id. DigestAttributeChanges then runs for every added
                    // hero.
                    if (dataCaptain != null)
                    {
                        Bean<FightPowerMan>.Instance.PostAttributeMessage(
                              CaptainAttributeMessage.New(dataCaptain));
                    }

                    dataHero.DigestAttributeChanges();
                }
            }

            // TaskMan is notified once per result whenever the hero list is non-empty, even if
            // every entry was skipped or was a deletion.
            if (r.heros.Count > 0)
            {
                Bean<TaskMan>.Instance.OnHeroGetOrVanish();
            }

            //假如获得首次获得 假想兽，则开启 第一个假想兽
            for (int i = 0, slen = r.eidolons.Count; i < slen; i++)
            {
                // Entries with uuid 0 are skipped. Each remaining eidolon is unlocked, announced
                // in chat, and triggers its own eidolon attribute message.
                if (r.eidolons[i].uuid == 0)
                    continue;

                LANRAREL.Realm.GEidolon tgeidolon = r.eidolons[i];
                if (tgeidolon == null)
                    continue;

                Bean<EidolonMan>.Instance.UnlockEidolonAsGoods(tgeidolon.eidolon_id, tgeidolon.uuid);
                AddBonusToChatPublic(EGoodsType.GOODS_EIDOLON, 1, r.eidolons[i].eidolon_id);
                // 如果{dataEidolon}变化，会同时调用到相关的属性变化
                Bean<FightPowerMan>.Instance.PostAttributeMessage(EidolonsAttributeMessage.New());

                LogMan.Log("Get First Eidolon EidolonMan.Instance.EidolonCount:" + Bean<EidolonMan>.Instance.EidolonCount);
            }

            // Each captain record is passed to CaptainMan individually.
            if (r.captains != null && r.captains.Count > 0)
            {
                for (int i = 0; i < r.captains.Count; i++)
                {
                    Bean<CaptainMan>.Instance.OnCaptainInfoChange(r.captains[i]);
                }
            }

            // TitleMan gets the whole list first, then each title posts its own chat notice.
            if (r.titles != null && r.titles.Count > 0)
            {
                Bean<TitleMan>.Instance.OnGCostOrBonusResult(r.titles);
                for (int i = 0; i < r.titles.Count; i++)
                {
                    AddBonusToChatPublic(EGoodsType.GOODS_TITLE, 1, r.titles[i].titleId);
                }
            }

            // Null fashion entries are skipped for tracking and chat, but the complete list, nulls
            // included, is handed to HeroFashionMan afterwards.
            if (r.herofashions != null && r.herofashions.Count > 0)
            {
                for (int i = 0; i < r.herofashions.Count; i++)
                {
                    var herofashion = r.herofashions[i];
                    if (herofashion == null) continue;
                    Bean<TrackerMan>.Instance.AddFashionHero(herofashion);
                    AddBonusToChatPublic(EGoodsType.GOODS_FASHION, 1, herofashion.fashionId);
                }
                Bean<HeroFashionMan>.Instance.OnGCostOrBonusResult(r.herofashions);
            }

            // These are absolute values with a timestamp, not deltas. Popularizing points go to a
            // Lua function, faction gambling stores only the time, and any type not listed is
            // ignored.
            for (int i = 0; i < r.currentValues.Count; i++)
            {
                LANRAREL.Realm.GCurrentValue value = r.currentValues[i];
                if (value == null) continue;
                EGoodsType type = (EGoodsType)value.type;
                switch (type)
                {
                    case EGoodsType.GOODS_SPIRIT:
                        Bean<RoleMan>.Instance.SetSpirit(value.value, value.time);
                        break;
                    case EGoodsType.GOODS_STAMINA:
                        Bean<RoleMan>.Instance.SetStamina(value.value, value.time);
                        break;
                    case EGoodsType.GOODS_CHAT_ENERGY:
                        Bean<RoleMan>.Instance.SetChatEnergy(value.value, value.time);
                        break;
                    case EGoodsType.GOODS_SKILL_POINT:
                        Bean<RoleMan>.Instance.SetSkillPoint(value.value, value.time);
                        break;
                    case EGoodsType.GOODS_POPULARIZING_POINT:
                        Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.RoleMan", "AddLuaRolePorperty",
                                type, value.value);
                        break;
                    case EGoodsType.GOODS_FACTION_GAMBLING:
                        Bean<RoleMan>.Instance.FactionGamblingDiamondEndTime = r.currentValues[i].time;
                        break;
                    case EGoodsType.GOODS_GALLERY_POINT:
                        Bean<GalleryMan>.Instance.SyncTotalGalleryPoint(value.value);
                        break;
                }
            }

            // Chat notices for items are computed before ProcessBagChanges, because they compare
            // the incoming absolute count with the count still stored locally. Example: stored 3,
            // incoming 8 posts a gain of 5; a new stack counts from 0. Decreases and removals post
            // nothing.
            for (int i = 0; i < r.bags.Count; i++)
            {
                for (int j = 0; j < r.bags[i].gItems.Count; j++)
                {
                    // 统计为增加
                    if (r.bags[i].gItems[j].count > 0)
                    {
                        DataItem preDataItem = GetItem((BagType)r.bags[i].type, r.bags[i].gItems[j].uuid);
                        int oldCount = preDataItem != null ? preDataItem.count : 0;
                        if (oldCount < r.bags[i].gItems[j].count)
                        {
                            AddBonusToChatPublic(EGoodsType.GOODS_ITEM, (r.bags[i].gItems[j].count - oldCount), r.bags[i].gItems[j].itemid);
                        }
                    }
                }
            }

            // 更新包裹的物品信息
            ProcessBagChanges(r.bags);

            // Tracker data is updated first, then RoleMan, then chat. The tracker receives the
            // count truncated to int, while RoleMan and chat receive the original value.
            for (int ii = 0; ii < r.bonuses.Count; ++ii)
            {
                LANRAREL.Realm.GSpecificalBonus bonus = r.bonuses[ii];
                if (bonus == null) continue;

                // 更新 Tracker 数据，需要放第1位
                Bean<TrackerMan>.Instance.SynSpecificalBonusChanged(bonus.type, (int)bonus.count);

                // 与 Role 有关的属性单独统一放到一个 SynSpecificalBonusChanged 中去做	
                Bean<RoleMan>.Instance.SynSpecificalBonusChanged(bonus.type, bonus.count);

                // 奖励飘在聊天框中
                AddBonusToChatPublic((EGoodsType)bonus.type, bonus.count, 0);
            }

            // Only main-hero id changes and gallery unlocks are acted on; other effect types are
            // ignored.
            for (int r_i = 0; r_i < r.effectResults.Count; r_i++)
            {
                var effect = r.effectResults[r_i];
                if (effect.type == (int)EGoodsType.GOODS_CHANGE_MAINHERO_ID)
                {
                    Bean<HeroMan>.Instance.ChangeMainHeroID(effect.value);
                }
                else if (effect.type == (uint)EGoodsType.GOODS_GALLERY)
                {
                    Bean<GalleryMan>.Instance.OnGalleryGotFrommBonus(effect.value);
                }
            }

            // Keys are treated as HeroElement values and each value is added as prestige. Keys of
            // 0 or below are skipped.
            var enumator = r.captainPlaneMap.Keys.GetEnumerator();
            while (enumator.MoveNext())
            {
                if (enumator.Current > 0)
                {
                    Bean<RoleMan>.Instance.AddPrestige(
                        (HeroElement)(enumator.Current),
                        r.captainPlaneMap[enumator.Current]);
                }
            }

            // Closeness is added only when the friend is present in FriendMan; otherwise it is
            // dropped.
            if (r.closeness != null)
            {
                PlayerId id = new PlayerId(r.closeness.friendId, r.closeness.serverId);
                DataFriend friend = Bean<FriendMan>.Instance.GetFriendByPlayerId(id);
                if (friend != null)
                    friend.Closeness += r.closeness.closeness;
            }

            // The whole result is also passed to a Lua function. Wedding ring listeners are
            // notified only when ringExp is positive.
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.ItemMan", "SynExtGCostOrBonusResultData", r);

            if (r.ringExp > 0)
                Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.WeddingMan", "WeddingRingExpChanged");


            //判断背包是否有使用物品的任务
            Bean<TaskMan>.Instance.PostRelatadMessage(ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_PACKAGE_HAS_ITEMS_TO_BE_CONSUMED);
            // Events are switched back on and RoleMan broadcasts once for everything applied
            // above.
            Bean<RoleMan>.Instance.enableBroadCastChangeEvent = true;
            Bean<RoleMan>.Instance.BroadCastChangeEvent();
        }

        //可以使用字符串的方式输出
        public static string BonusToString(EGoodsType bonus_type, long bonus_count, int bonus_id)
        {
            // Builds the chat text for a gain; an empty string means no notice. Items and heroes
            // are wrapped in a chat hyperlink around their coloured name, while eidolons, titles,
            // galleries and fashions show plain names.
            string strOutput = "";
            switch (bonus_type)
            {
                case EGoodsType.GOODS_CASH:
                case EGoodsType.GOODS_MONEY:
                case EGoodsType.GOODS_EXP:
                case EGoodsType.GOODS_SKILL_POINT:
                case EGoodsType.GOODS_ACTIVITY_POINT:
                case EGoodsType.GOODS_ACHIEVEMENT_POINT:
                case EGoodsType.GOODS_SPIRIT:
                case EGoodsType.GOODS_MYSTERIOUS_MONEY:
                case EGoodsType.GOODS_ARENA_MONEY:
                case EGoodsType.GOODS_TOWER_MONEY:
                case EGoodsType.GOODS_TOWER_POINT:
                case EGoodsType.GOODS_STAMINA:
                case EGoodsType.GOODS_VIP_EXP:
                case EGoodsType.GOODS_FACTION_MONEY:
                case EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN:
                case EGoodsType.GOODS_POPULARIZING_POINT:
                case EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY:
                case EGoodsType.GOODS_STOCK_FUND:
                case EGoodsType.GOODS_SUMMON_COIN:
                case EGoodsType.GOODS_PET_COIN:
                    strOutput = Locale.L("ui.common.get.currency", bonus_count, Bean<CurrencyMan>.Instance.GetCurrencyIconEmotionOrName(bonus_type));
                    break;
                case EGoodsType.GOODS_FEATURE_POINT:
                    strOutput = Locale.L("ui.fortune.luhan.flower.award.score", bonus_count);
                    break;
                case EGoodsType.GOODS_ITEM:
                case EGoodsType.GOODS_GIFT_BAG:
                    ConfItem confGoods = Config.Get<ConfItem>(bonus_id);
                    if (confGoods != null)
                        strOutput = Locale.L("ui.common.get.hero.item", bonus_count, GetHyperLinkFormatStringInChat(ELabelHyperlinkType.ShowItemInfo, confGoods.id.ToString(), confGoods.NameWithColor));
                    break;
                case EGoodsType.GOODS_EIDOLON:
                    ConfEidolon confEidolon = Config.Get<ConfEidolon>(bonus_id);
                    if (confEidolon != null)
                        strOutput = Locale.L("ui.common.get.hero.item", bonus_count, confEidolon.Name);
                    break;
                case EGoodsType.GOODS_TITLE:
                    ConfTitle confTitle = Config.Get<ConfTitle>(bonus_id);
                    if (confTitle != null)
                        strOutput = Locale.L("ui.common.get.title", bonus_count, confTitle.Name);
                    break;
                case EGoodsType.GOODS_GALLERY:
                    ConfGallery confGallery = Config.Get<ConfGallery>(bonus_id);
                    if (confGallery != null)
                        strOutput = Locale.L("ui.common.get.gallery", bonus_count, confGallery.Name);
                    break;
                case EGoodsType.GOODS_HERO:
                    ConfHero confHero = Config.Get<ConfHero>(bonus_id);
                    if (confHero != null)
                        strOutput = Locale.L("ui.common.get.hero.item", bonus_count, GetHyperLinkFormatStringInChat(ELabelHyperlinkType.ShowHeroInfo, confHero.id.ToString(), confHero.NameWithColor));
                    break;
                case EGoodsType.GOODS_FASHION:
                    var heroFahion = Config.Get<ConfHeroFashion>(bonus_id);
                    if (heroFahion != null)
                        strOutput = Locale.L("ui.common.get.hero.item", bonus_count, heroFahion.Name);
                    break;
                case EGoodsType.GOODS_HERO_POINT:
                case EGoodsType.GOODS_TIME_SECOND:
                case EGoodsType.GOODS_BOUNTY_MISSION_MONEY:
                case EGoodsType.GOODS_CHANGE_MAINHERO_ID:
                case EGoodsType.GOODS_PRESTIGE:
                case EGoodsType.GOODS_CHAT_ENERGY:
                case EGoodsType.GOODS_HONOUR_POINT:
                case EGoodsType.GOODS_SHOP_CASH:
                case EGoodsType.GOODS_FACTION_TECH_POINT:
                case EGoodsType.GOODS_HERO_TRIAL_CLEANOUT_VALUE:
                case EGoodsType.GOODS_GEM_COIN:
                case EGoodsType.GOODS_TOP_ARENA_BATTLE_COUNT:
                case EGoodsType.GOODS_TOP_TOURNAMENT_CHALLENGE_COUNT:
                case EGoodsType.GOODS_TEAM_RANDOM_DUNGEON_AWARD_COUNT:
                case EGoodsType.GOODS_PET:
                case EGoodsType.GOODS_SERVER_BATTLE_CHALLENGE_COUNT:
                case EGoodsType.GOODS_AUGITE:
                default:
                    break;

            }
            return strOutput;
        }

        /// <summary>
        /// Counts of 0 or below never post a notice, and types that BonusToString leaves empty are
        /// also dropped.
        /// </summary>
        public static void AddBonusToChatPublic(EGoodsType bonus_type, long bonus_count, int bonus_id)
        {
            if (bonus_count > 0)
            {
                string str = ItemMan.BonusToString(bonus_type, bonus_count, bonus_id);
                if (!string.IsNullOrEmpty(str))
                    Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.Notice, str);
            }
        }

        /// <summary>
        /// Wraps display in url tags whose parameter comes from VirtualUIMan. Example: display
        /// "Sword" becomes "[url=&lt;params&gt;]Sword[/url]".
        /// </summary>
        private static string GetHyperLinkFormatStringInChat(ELabelHyperlinkType type, string param, string display)
        {
            return "[url=" + VirtualUIMan.StringFormatChatHyperlinkParameters(type, param) + "]" + display + "[/url]";
        }

        /// <summary>
        /// 得到Client发来的数据后，需要做的操作
        /// </summary>
        /// <param name="data"> 物品使用的结果 </param>
        /// <param name="needToBroadcast"> 在使用的过程中是否需要一些道具的飞入动效 </param>
        /// <param name="type"> 动效的类型 </param>
        public void OnGetGCostOrBonusResult(LANRAREL.Realm.GCostOrBonusResult data, bool needToBroadcast = false, TrackingType type = TrackingType.TRACKING_NONE, bool vibrate = false, float delayTime = 0)
        {
            // A null result returns before any tracking starts, so StartTrack and StopTrack stay
            // paired.
            if (data == null)
                return;

            // Tracking brackets the sync only when needToBroadcast is true. RoleMan's change event
            // fires twice on this path: once at the end of SynGCostOrBonusResultData and again
            // after BroadCastItemUsed.
            if (needToBroadcast)
            {
                Bean<TrackerMan>.Instance.StartTrack();
            }

            SynGCostOrBonusResultData(data);
            BroadCastItemUsed();
            Bean<RoleMan>.Instance.BroadCastChangeEvent();

            if (needToBroadcast)
            {
                Bean<TrackerMan>.Instance.StopTrack();

                // The exact comparison with 0 sends any nonzero delay, negative values included,
                // through TimeMan's wait action. A delay of exactly 0 raises the stop-show event
                // at once.
                if (delayTime != 0F)
                {
                    Bean<TimeMan>.Instance.AddWaitTimeAction(delayTime, () =>
                    {
                        Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(type, vibrate);
                    }, true);
                }
                else
                {
                    Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(type, vibrate);
                }
            }
        }

        /// <summary>
        /// Commits a use request for a single uuid. The reply is handled by OnItemUseRe, which
        /// always raises the tracker stop-show event.
        /// </summary>
        public void UseItem(long uuid, int id = 0/*配置表的ID, 如果有配置表的ID, 将直接使用使用为装备的英雄使用该物品的能力*/)
        {
            TaskItemUse task = new TaskItemUse(uuid, id);
            task.OnFinish(OnItemUseRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// 使用指定数量的物品，如果数量满足，则返回使用成功，否则返回使用失败
        /// 该方法会遍历所有的物品包
        /// </summary>
        /// <param name="itemCfgId"></param>
        /// <param name="count"></param>
        /// <param name="showGetItem"> 如果为true则使用道具会有几率飞出 </param>
        /// <returns></returns>
        public bool TryUseItemsById(int itemCfgId, int count, bool showGetItem = true,  int id = 0/*配置表的ID, 如果有配置表的ID, 将直接使用使用为装备的英雄使用该物品的能力*/)
        {
            // Builds a uuid-to-quantity map by taking units from stacks in bag enum order and
            // dictionary order until the request is covered. Example: need 5 from stacks a=3 and
            // b=4 gives {a:3, b:2}. If the bags hold fewer units than requested, it returns false
            // and sends nothing.
            Dictionary<long, int> useItems = new Dictionary<long, int>();

            foreach (BagType type in Enum.GetValues(typeof(BagType)))
            {
                if (!data.packages.ContainsKey(type))
                { continue; }

                Dictionary<long, DataItem> ItemDict = data.packages[type].items;
                foreach (KeyValuePair<long, DataItem> kv in ItemDict)
                {
                    if (kv.Value.id == itemCfgId)
                    {
                        // Once count has reached 0, c is 0 for every later stack, so later stacks
                        // add nothing to the map.
                        int c = Math.Min(kv.Value.count, count);

                        // Adds one unit per iteration, which ends up equal to adding c to that
                        // uuid's entry.
                        for (int tempi = 0; tempi < c; tempi++)
                        {
                            if (useItems.ContainsKey(kv.Value.uuid))
                            {
                                useItems[kv.Value.uuid]++;
                            }
                            else
                                useItems.Add(kv.Value.uuid, 1);

                        }
                        count -= c;
                    }
                }
            }

            if (count > 0)
            {
                return false;
            }
            else
            {
                TaskItemUse task = new TaskItemUse(useItems, id);
                // showGetItem only chooses the finish handler: with false, the reply still syncs
                // but skips the tracker stop-show event.
                if (showGetItem)
                    task.OnFinish(OnItemUseRe);
                else
                    task.OnFinish(OnItemUseReWithOutShowGetItem);
                Bean<NetworkMan>.Instance.SyncCommit(task);
                return true;
            }
        }

        /// <summary>
        /// Rejected or mistyped tasks are ignored. Accepted replies are synced inside a tracking
        /// bracket, followed by the item-used event and a stop-show event with no tracking type.
        /// </summary>
        public void OnItemUseRe(NetworkTask t)
        {
            TaskItemUse task = t as TaskItemUse;
            if (task != null
                && task.IsAccpeted)
            {
                TaskItemUse.Result ret = (TaskItemUse.Result)task.GetResult();

                //使用道具后有奖励的话，也要播放奖励动效
                Bean<TrackerMan>.Instance.StartTrack();
                SynGCostOrBonusResultData(ret.changes);
                BroadCastItemUsed();
                Bean<TrackerMan>.Instance.StopTrack();
                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE, false);
            }
        }

        /// <summary>
        /// Identical to OnItemUseRe, except that no stop-show event is raised after tracking stops.
        /// </summary>
        public void OnItemUseReWithOutShowGetItem(NetworkTask t)
        {
            TaskItemUse task = t as TaskItemUse;
            if (task != null
                && task.IsAccpeted)
            {
                TaskItemUse.Result ret = (TaskItemUse.Result)task.GetResult();

                //使用道具后有奖励的话，也要播放奖励动效
                Bean<TrackerMan>.Instance.StartTrack();
                SynGCostOrBonusResultData(ret.changes);
                BroadCastItemUsed();
                Bean<TrackerMan>.Instance.StopTrack();
            }
        }

        /// <summary>
        /// Deletes the whole expired stack of the item with this uuid.
        /// </summary>
        public void DeleteExpiredItem(long uuid)
        {
            // Uses the stack's current local count as the amount to delete. An unknown uuid sends
            // no request.
            DataItem item = GetItemByUuid(uuid);
            if (item != null)
                DeleteExpiredItem(uuid, item.count);
        }

        /// <summary>
        /// Commits a deletion request for the given count; OnDeleteExpiredItem handles the reply.
        /// </summary>
        public void DeleteExpiredItem(long uuid, int count)
        {
            TaskExpiredItemDelete task = new TaskExpiredItemDelete(uuid, count);
            task.OnFinish(OnDeleteExpiredItem);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// The reply carries only bag changes, so this applies them directly rather than running a
        /// full cost/bonus sync.
        /// </summary>
        private void OnDeleteExpiredItem(NetworkTask t)
        {
            TaskExpiredItemDelete task = t as TaskExpiredItemDelete;
            if (task != null
                && task.IsAccpeted)
            {
                TaskExpiredItemDelete.Result ret = (TaskExpiredItemDelete.Result)task.GetResult();

                Bean<TrackerMan>.Instance.StartTrack();
                ProcessBagChanges(ret.bags);

                //使用道具后有奖励的话，也要播放奖励动效
                BroadCastItemUsed();

                Bean<TrackerMan>.Instance.StopTrack();
                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE, false);
            }
        }

        // 使用变身卡
        public void PutOnChangeCard(long uuid)
        {
            // Commits a put-on request for the change card with this uuid; OnChangeCardPutOn
            // handles the reply.
            TaskChangeCardPutOn task = new TaskChangeCardPutOn(uuid);
            task.OnFinish(OnChangeCardPutOn);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Bag changes are applied before the animation and success events, so listeners already
        /// see the reduced card count. ActivityMan is then told the change NPC id has changed.
        /// </summary>
        private void OnChangeCardPutOn(NetworkTask t)
        {
            TaskChangeCardPutOn task = t as TaskChangeCardPutOn;
            if (task != null
                && task.IsAccpeted)
            {
                TaskChangeCardPutOn.Result ret = (TaskChangeCardPutOn.Result)task.GetResult();
                ProcessBagChanges(ret.bags);

                //东西送到了，才执行下面的，因为改了数据，背包的物品减少了
                if (OnPutOnChangeCard != null)
                {
                    OnPutOnChangeCard(ret.change_npc_id, ret.change_card_id, ret.stop_change_npc_time);
                }
                if (OnPutOnChangeCardSuccess != null)
                {
                    OnPutOnChangeCardSuccess();
                }
                Bean<ActivityMan>.Instance.OnChangeNPCIDChanged();

                BroadCastItemUsed();
            }
        }

        //策划使用的是轮回变身卡
        //没有专门针对使用变身卡写任务action的协议接口，故这里使用特技的协议接口
        public void ForceChange(int change_npc_id, int change_card_id, int task_id)
        {
            // Commits a forced change request with the NPC, card and task ids; OnForceChangeRe
            // handles the reply.
            TaskForceChange task = new TaskForceChange(change_npc_id, change_card_id, task_id);
            task.OnFinish(OnForceChangeRe);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Only forwards the returned NPC id, card id and stop time to OnTaskChangeBody; no bag
        /// data is applied here.
        /// </summary>
        private void OnForceChangeRe(NetworkTask t)
        {
            TaskForceChange task = t as TaskForceChange;
            if (task != null
                && task.IsAccpeted)
            {
                TaskForceChange.Result ret = (TaskForceChange.Result)task.GetResult();
                if (OnTaskChangeBody != null)
                    OnTaskChangeBody(ret.change_npc_id, ret.change_card_id, ret.stop_change_npc_time);
            }
        }

        /// <summary>
        /// Copies the array entries into a new list. The elements are the same objects as in the
        /// config, so editing them edits the config entries.
        /// </summary>
        public List<ConfItemGift.GiftContainedItem> GetGiftContainedItems(ConfItemGift confItemGift)
        {
            List<ConfItemGift.GiftContainedItem> returnList = new List<ConfItemGift.GiftContainedItem>();
            int len = confItemGift.contained_items.Length;
            for (int i = 0; i < len; ++i)
            {
                returnList.Add(confItemGift.contained_items[i]);
            }
            return returnList;
        }

        /// <summary>
        /// Returns an empty list when the fragment has no obtain ways. Otherwise it uses the
        /// ConfItem overload, which already caps and sorts its result.
        /// </summary>
        public List<DataObtainWay> GetHeroFragmentObtainWays(ConfItemHeroFragment confItem, CmdID cmd)
        {
            List<DataObtainWay> dataObtainWays = new List<DataObtainWay>();
            if (confItem.obtain_way_ids == null)
                return dataObtainWays;

            dataObtainWays.AddRange(GetObtainWays(confItem, cmd));
            return dataObtainWays;
        }

        /// <summary>
        /// 获得英雄的获取途径
        /// </summary>
        /// <returns>The obtain ways.</returns>
        /// <param name="confHero">Conf hero.</param>
        public List<DataObtainWay> GetObtainWays(ConfHero confHero,CmdID cmd)
        {
            // Collects the hero's own ways, then adds the ways of its fragment whose obtainWay.id
            // is not present yet. The list is cut to the first 20 before sorting, so insertion
            // order decides which 20 survive. Example: 25 entries keep the first 20, which are
            // then sorted.
            List<DataObtainWay> dataObtainWays = new List<DataObtainWay>();
            if (confHero.obtain_way_ids == null)
                return dataObtainWays;

            dataObtainWays.AddRange(GetObtainWays(confHero.id,confHero.obtain_way_ids, cmd));

            int fragmentId = Bean<HeroMan>.Instance.GetFragmentIdByHeroId(confHero.id);
            if (fragmentId != 0)
            {
                List<DataObtainWay> heroFragmentObtainWays = GetHeroFragmentObtainWays(Config.Get<ConfItemHeroFragment>(fragmentId), cmd);
                for(int i=0;i<heroFragmentObtainWays.Count;i++)
                {
                    if (!ContainsObtainWay(dataObtainWays, heroFragmentObtainWays[i]))
                    {
                        dataObtainWays.Add(heroFragmentObtainWays[i]);
                    }
                }
            }

            if (dataObtainWays.Count > 20)
            {
                dataObtainWays.RemoveRange(20, dataObtainWays.Count - 20);
            }
            dataObtainWays.Sort(SortMan.ObtainWayCompare);

            return dataObtainWays;
        }

        /// <summary>
        /// Linear test by obtainWay.id. For dungeon paths that id is the dungeon id written by
        /// GetObtainPath, so two paths to one dungeon count as one way.
        /// </summary>
        bool ContainsObtainWay(List<DataObtainWay> list, DataObtainWay way)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].obtainWay.id == way.obtainWay.id)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 获得物品的获取途径
        /// </summary>
        /// <returns>The obtain ways.</returns>
        /// <param name="confItem">Conf item.</param>
        public List<DataObtainWay> GetObtainWays(ConfItem confItem,CmdID cmd)
        {
            // Same shape as the hero overload: the item's own ways, plus the ways of its equipment
            // fragment when the config is equipment, de-duplicated, cut to 20 and then sorted.
            List<DataObtainWay> dataObtainWays = new List<DataObtainWay>();
            if (confItem.obtain_way_ids == null)
                return dataObtainWays;

            dataObtainWays.AddRange(GetObtainWays(confItem.id, confItem.obtain_way_ids, cmd));

            if (confItem is ConfItemEquipment)
            {
                int fragmentId = Bean<EquipmentMan>.Instance.GetFragmentIdByEquipmentId(confItem.id);
                if (fragmentId != 0)
                {
                    List<DataObtainWay> fragmentObtainWays = GetObtainWays(Config.Get<ConfItemEquipmentFragment>(fragmentId), cmd);
                    for (int i = 0; i < fragmentObtainWays.Count; i++)
                    {
                        if (!ContainsObtainWay(dataObtainWays, fragmentObtainWays[i]))
                        {
                            dataObtainWays.Add(fragmentObtainWays[i]);
                        }
                    }
                }
            }

            if (dataObtainWays.Count > 20)
            {
                dataObtainWays.RemoveRange(20, dataObtainWays.Count - 20);
            }

            dataObtainWays.Sort(SortMan.ObtainWayCompare);

            return dataObtainWays;
        }

        /// <summary>
        /// 获得物品的获取途径
        /// </summary>
        /// <returns>The obtain ways.</returns>
        /// <param name="id">Identifier.</param>
        /// <param name="ways">Ways.</param>
        public List<DataObtainWay> GetObtainWays(int id, int[] ways,CmdID cmd)
        {
            // Way ids of 0 are skipped, and ids without a config log a crash entry and are
            // skipped. Dungeon-type ways expand into one entry per listed dungeon; every other
            // type adds one entry.
            List<DataObtainWay> dataObtainWays = new List<DataObtainWay>();
            int len = ways.Length;
            for (int i = 0; i < len; i++)
            {
                if (ways[i] != 0)
                {
                    ConfObtainWay confOWay = Config.Get<ConfObtainWay>(ways[i]);
                    if (confOWay == null)
                    {
                        CALTAVIA.LogMan.Crash("ConfObtainWay not exit with id :" + ways[i]);
                        continue;
                    }

                    if (confOWay.type == ConfObtainWay.WayType.DUNGEON_COMMON)
                    {
                        dataObtainWays.AddRange(GetObtainPath(id, confOWay, cmd));
                    }
                    else if (confOWay.type == ConfObtainWay.WayType.DUNGEON_ELITE)
                    {
                        dataObtainWays.AddRange(GetObtainPath(id, confOWay, cmd));
                    }
                    else if (confOWay.type == ConfObtainWay.WayType.DUNGEON_NIGHTMARE)
                    {
                        dataObtainWays.AddRange(GetObtainPath(id, confOWay, cmd));
                    }
                    else
                    {
                        dataObtainWays.Add(new DataObtainWay { parentCmdID = cmd, obtainWay = Config.Get<ConfObtainWay>(ways[i]) });
                    }
                }
            }
            return dataObtainWays;
        }

        /// <summary>
        /// Uses the first ConfItemObtainPaths entry whose id equals the item id and ignores any
        /// later ones. It reads at most 20 parameters, each a dungeon id.
        /// </summary>
        private List<DataObtainWay> GetObtainPath(int id, ConfObtainWay obtainWay, CmdID cmd)
        {
            List<DataObtainWay> dataObtainPaths = new List<DataObtainWay>();
            foreach (ConfItemObtainPaths obtainPath in Config.ReadFullDict<ConfItemObtainPaths>().Values)
            {
                if (id == obtainPath.id)
                {
                    for (int i = 0; i < 20 && i < obtainPath.parameters.Length; i++)
                    {
                        ConfDungeon confDungeon = Config.Get<ConfDungeon>(obtainPath.parameters[i]);
                        if (confDungeon != null)
                        {
							// Each entry gets a new ConfObtainWay that copies the parent way's
							// type, icon, title and desc, with the dungeon id as both its id and
							// its only parameter. Parameters without a dungeon config are skipped.
							dataObtainPaths.Add(new DataObtainWay { parentCmdID = cmd, obtainWay = new ConfObtainWay {id = confDungeon.id, type = obtainWay.type, icon_path = obtainWay.icon_path, title = obtainWay.title, desc = obtainWay.desc, parameters = new int[] { obtainPath.parameters[i] } } });
                        }
                    }
                    break;
                }
            }

            return dataObtainPaths;
        }

        /// <summary>
        /// The requirement is cost_count × multiplicator. Example: cost 10 with multiplicator 3
        /// needs 30. Items are counted only in the main pack, cash and shop cash are both checked
        /// against Cash, and any type not handled returns true.
        /// </summary>
        public bool CheckCostEnough(ConfCost cost, int multiplicator = 1)
        {
            if (cost.cost_type == EGoodsType.GOODS_ITEM)
            {
                if (GetCount(BagType.MAIN_PACK, cost.cost_id) < cost.cost_count * multiplicator)
                    return false;
            }
            else if (cost.cost_type == EGoodsType.GOODS_MONEY)
            {
                if (Bean<RoleMan>.Instance.Money < cost.cost_count * multiplicator)
                    return false;
            }
            else if (cost.cost_type == EGoodsType.GOODS_CASH
                    || cost.cost_type == EGoodsType.GOODS_SHOP_CASH)
            {
                if (Bean<RoleMan>.Instance.Cash < cost.cost_count * multiplicator)
                    return false;
            }
            else if (cost.cost_type == EGoodsType.GOODS_HERO)
            {
                ConfHero confHero = Config.Get<ConfHero>(cost.cost_id);
                // Passes the number of the hero's grade ids to HeroMan's count alongside the
                // config id.
                int colorCount = confHero.hero_grade_ids.Length;

                int count = Bean<HeroMan>.Instance.GetHeroCountByCfgId(cost.cost_id, colorCount, false);

                if (count < cost.cost_count * multiplicator)
                    return false;
            }
            else if (cost.cost_type == EGoodsType.GOODS_STAMINA)
            {
                return Bean<RoleMan>.Instance.GetStamina() >= cost.cost_count * multiplicator;
            }
            else if (cost.cost_type == EGoodsType.GOODS_FACTION_TECH_POINT)
            {

                return Bean<RoleMan>.Instance.FactionTechPoint >= cost.cost_count * multiplicator;
            }
            else if (cost.cost_type == EGoodsType.GOODS_MYSTERIOUS_MONEY)
            {
                return Bean<RoleMan>.Instance.MysteriousMoney >= cost.cost_count * multiplicator;
            }
            else if (cost.cost_type == EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN)
            {
                return Bean<RoleMan>.Instance.EidolonActivationCoin >= cost.cost_count * multiplicator;
            }
            else if (cost.cost_type == EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY)
            {
                return Bean<RoleMan>.Instance.SuperWeaponMoney >= cost.cost_count * multiplicator;
            }
            else if (cost.cost_type == EGoodsType.GOODS_STOCK_FUND)
            {
                return Bean<RoleMan>.Instance.StockFund >= cost.cost_count * multiplicator;
            }
            else if (cost.cost_type == EGoodsType.GOODS_PET_COIN)
                return Bean<RoleMan>.Instance.PetCoin >= cost.cost_count * multiplicator;
            else if (cost.cost_type == EGoodsType.GOODS_SUMMON_COIN)
                return Bean<RoleMan>.Instance.SummonCoin >= cost.cost_count * multiplicator;

            return true;
        }

        /// <summary>
        /// Every cost must pass with the same multiplicator. It stops at the first failure, and an
        /// empty array returns true.
        /// </summary>
        public bool CheckCostEnough(ConfCost[] costs, int multiplicator = 1)
        {
            int len = costs.Length;
            for (int i = 0; i < len; i++)
            {
                ConfCost cost = costs[i];
                if (!CheckCostEnough(cost, multiplicator))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Raises the strengthen level of every equippable treasure below its maximum by one,
        /// changing only the local data with no request sent. Every entry in the treasure bag is
        /// cast to DataItemTreasure, so any other item type there throws InvalidCastException.
        /// </summary>
        public void AddTreasuresStrengthenLevel()
        {
            Dictionary<long, DataItem>.ValueCollection values = data.packages[BagType.TREASURE_PACK].items.Values;
            foreach (var value in values)
            {
                DataItemTreasure dataItemTreasure = (DataItemTreasure)value;
                if (dataItemTreasure.TreasureConf.strengthen_max_level > dataItemTreasure.StrengthenLevel &&
                    dataItemTreasure.TreasureConf.can_equip)
                {
                    dataItemTreasure.TreasureExtra.strengthen_level += 1;
                }
            }

            if (OnChangeTreasureAttrs != null)
                OnChangeTreasureAttrs();
        }

        /// <summary>
        /// The reverse of the add: equippable treasures above level 1 drop by one, so 1 is the
        /// floor here.
        /// </summary>
        public void SubTreasuresStrengthenLevel()
        {
            Dictionary<long, DataItem>.ValueCollection values = data.packages[BagType.TREASURE_PACK].items.Values;
            foreach (var value in values)
            {
                DataItemTreasure dataItemTreasure = (DataItemTreasure)value;
                if (dataItemTreasure.StrengthenLevel > 1 &&
                    dataItemTreasure.TreasureConf.can_equip)
                {
                    dataItemTreasure.TreasureExtra.strengthen_level -= 1;
                }
            }

            if (OnChangeTreasureAttrs != null)
                OnChangeTreasureAttrs();
        }

        /// <summary>
        /// Raises refine level by one, up to refine_max_level, for equippable treasures only.
        /// </summary>
        public void AddTreasuresRefineLevel()
        {
            Dictionary<long, DataItem>.ValueCollection values = data.packages[BagType.TREASURE_PACK].items.Values;
            foreach (var value in values)
            {
                DataItemTreasure dataItemTreasure = (DataItemTreasure)value;
                if (dataItemTreasure.TreasureConf.refine_max_level > dataItemTreasure.RefineLevel &&
                    dataItemTreasure.TreasureConf.can_equip)
                {
                    dataItemTreasure.TreasureExtra.refine_level += 1;
                }
            }

            if (OnChangeTreasureAttrs != null)
                OnChangeTreasureAttrs();
        }

        /// <summary>
        /// Refine levels drop by one down to a floor of 0, while the strengthen decrease stops at
        /// 1.
        /// </summary>
        public void SubTreasuresRefineLevel()
        {
            Dictionary<long, DataItem>.ValueCollection values = data.packages[BagType.TREASURE_PACK].items.Values;
            foreach (var value in values)
            {
                DataItemTreasure dataItemTreasure = (DataItemTreasure)value;
                if (dataItemTreasure.RefineLevel > 0 &&
                    dataItemTreasure.TreasureConf.can_equip)
                {
                    dataItemTreasure.TreasureExtra.refine_level -= 1;
                }
            }

            if (OnChangeTreasureAttrs != null)
                OnChangeTreasureAttrs();
        }

        /// <summary>
        /// Only a count increase of a recommended gift whose open conditions are all met right now
        /// registers it as a new recommendation.
        /// </summary>
        private void CheckNewGiftRecved(DataItem itemInfo, int oldCount, int newCount)
        {
            ConfItem confItem = itemInfo.Conf;
            if (confItem != null && confItem.type == ConfItem.Type.ITEM_TYPE_GIFT && oldCount < newCount)
            {
                var confItemGift = confItem as ConfItemGift;
                if (confItemGift != null && confItemGift.isRecommend
                        && DelayGiftCanUseWithoutOpenType(itemInfo))
                {
                    OnRecvNewGift(confItemGift);
                }
            }
        }

        /// <summary>
        /// Stores the listener, then registers every item whose config is a gift; other items are
        /// skipped without a recommendation check.
        /// </summary>
        public void ShowGiftTip(List<DataItem> itemList, System.Action Finishlister)
        {
            DelayGiftFinishLister = Finishlister;
            for (int i = 0; i < itemList.Count; i++)
            {
                var confItemGift = itemList[i].Conf as ConfItemGift;
                if (confItemGift != null) OnRecvNewGift(confItemGift);
            }
        }

        /// <summary>
        /// Gifts that have at least one real open condition are marked in the local save the first
        /// time, and the save is written on every call for such gifts. Every gift is then inserted
        /// or refreshed in the recommendation list, and the event fires.
        /// </summary>
        private void OnRecvNewGift(ConfItemGift giftConf)
        {
            var openTypes = GetDelayGiftOpenType(giftConf);
            // GetDelayGiftOpenType returns exactly [None] only when the gift has no conditions, so
            // this test means the gift has at least one real condition.
            if (openTypes.Count != 1 || openTypes[0] != ItemMan.DelayGiftOpenType.None)
            {
                if (Bean<SettingsMan>.Instance.dataSaveLocal.GetDelayGiftFromLocal(giftConf.id) == false)
                {
                    Bean<SettingsMan>.Instance.dataSaveLocal.SetDelayGiftToLocal(giftConf.id);
                }
                Bean<SettingsMan>.Instance.SaveLocal();
            }


            if (ItemRecommendData == null)
            {
                ItemRecommendData = new List<DataNewState.ItemNewState>();
            }

            // Keeps one entry per gift id. Receiving it again refreshes getTime but keeps the
            // entry's place in the list.
            var d = ItemRecommendData.Find(x => { return x.itemId == giftConf.id; });
            if (d == null)
            {
                ItemRecommendData.Add(new DataNewState.ItemNewState
                {
                    getTime = Bean<TimeMan>.Instance.Now,
                    itemId = giftConf.id
                });
            }
            else
            {
                d.getTime = Bean<TimeMan>.Instance.Now;
            }

            if (OnReceiveNewRecommandGift != null)
                OnReceiveNewRecommandGift();
        }

        /// <summary>
        /// Checks only the head entry and drops it when it is older than recommendDuration or the
        /// player no longer owns the item, then recurses. Example: duration 3600 and an entry
        /// received 4000 seconds ago is removed. Stale entries further back stay until they reach
        /// the head.
        /// </summary>
        public DataNewState.ItemNewState GetRecommendItem()
        {
            if (ItemRecommendData == null)
                return null;

            // The enumerator is used only before RemoveAt. The recursive call creates a fresh one,
            // so the list is never enumerated after it was changed.
            var e = ItemRecommendData.GetEnumerator();
            if (!e.MoveNext())
                return null;

            var current = e.Current;
            if ((Bean<TimeMan>.Instance.Now - current.getTime) > Config.Get<ConfItemConst>().recommendDuration
                || ItemMan.Instance.GetItemCountByID(current.itemId) <= 0)
            {
                ItemRecommendData.RemoveAt(0);
                return GetRecommendItem();
            }

            return e.Current;
        }

        /// <summary>
        /// Removes the first entry with this item id. The break stops the loop from reading past
        /// the shortened list, and a null list does nothing.
        /// </summary>
        public void RemoveRecommendItem(int itemId)
        {
            int itemCount = ItemRecommendData != null ? ItemRecommendData.Count : 0;
            for (int i = 0; i < itemCount; ++i)
            {
                if (itemId == ItemRecommendData[i].itemId)
                {
                    ItemRecommendData.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// A null cost returns 0; otherwise its type and id are passed to the overload.
        /// </summary>
        public long GetItemCostOwnedCount(ConfCost cost)
        {
            if (cost == null)
                return 0;

            return GetItemCostOwnedCount(cost.cost_type, cost.cost_id);
        }

        /// <summary>
        /// Currencies come from CurrencyMan, items are totalled across all bags, and heroes are
        /// counted with 0 as the second argument. Any type not listed returns 0.
        /// </summary>
        public long GetItemCostOwnedCount(EGoodsType type, int itemId)
        {
            switch (type)
            {
                case EGoodsType.GOODS_CASH:
                case EGoodsType.GOODS_MONEY:
                case EGoodsType.GOODS_MYSTERIOUS_MONEY:
                case EGoodsType.GOODS_ARENA_MONEY:
                case EGoodsType.GOODS_TOWER_MONEY:
                case EGoodsType.GOODS_FACTION_MONEY:
                case EGoodsType.GOODS_HONOUR_POINT:
                case EGoodsType.GOODS_SHOP_CASH:
                case EGoodsType.GOODS_FACTION_TECH_POINT:
                case EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN:
                case EGoodsType.GOODS_GEM_COIN:
                case EGoodsType.GOODS_SUPERWEAPON_SHOP_MONEY:
                case EGoodsType.GOODS_STOCK_FUND:
                case EGoodsType.GOODS_SUMMON_COIN:
                case EGoodsType.GOODS_PET_COIN:
                case EGoodsType.GOODS_FACTION_FUNDS:
                    return Bean<CurrencyMan>.Instance.GetCurrencyCount(type);
                case EGoodsType.GOODS_ITEM:
                    return GetItemCountByID(itemId);
                case EGoodsType.GOODS_STAMINA:
                    return Bean<RoleMan>.Instance.GetStamina();
                case EGoodsType.GOODS_HERO:
                    return Bean<HeroMan>.Instance.GetHeroCountByCfgId(itemId, 0, false);
                case EGoodsType.GOODS_SKILL_POINT:
                    return Bean<RoleMan>.Instance.GetSkillPoint();
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// A missing config returns false, because the is test is false for null.
        /// </summary>
        public bool IsHeroFragment(int id)
        {
            var confItem = Config.Get<ConfItem>(id);
            return confItem is ConfItemHeroFragment;
        }

        /// <summary>
        /// A missing config returns false, because the is test is false for null.
        /// </summary>
        public bool IsSuperWeaponFragment(int id)
        {
            var confItem = Config.Get<ConfItem>(id);
            return confItem is ConfItemSuperWeaponFragment;
        }

        /// <summary>
        /// 判断物品是否是神器, 这里主要用于英雄的信息
        /// </summary>
        public bool IsSuperWeapon(int id)
        {
            // A missing config returns false, because the is test is false for null.
            var confItem = Config.Get<ConfItem>(id);
            return confItem is ConfItemSuperWeapon;
        }


        /// <summary>
        /// The live gem dictionary, not a copy. The indexer throws when the gem bag has no package.
        /// </summary>
        public Dictionary<long, DataItem> AllGems
        {
            get { return data.packages[BagType.GEM_PACK].items; }
        }

        /// <summary>
        /// Starts from the main-pack hero-material slots sorted by config id. It keeps those whose
        /// item is a DataItemHeroFragment and passes condition.
        /// </summary>
        public TempList<DataItemHeroFragment> GetHeroFragmentByCondition(Predicate<DataItemHeroFragment> condition)
        {
            TempList<DataItemHeroFragment> result = TempList<DataItemHeroFragment>.Alloc();

            result.Clear();
            List<DataBagSlot> slots = ItemMan.Instance.GetPageCells(BagType.MAIN_PACK, ConfItem.Type.ITEM_TYPE_HERO_MATERIAL);
            for (int i = 0, imax = slots.Count; i < imax; i++)
            {
                var dataItem = slots[i].dataItem as DataItemHeroFragment;
                if (dataItem != null && condition(dataItem))
                    result.Add(dataItem);
            }

            return result;
        }

        public int GetLuHanViewId(int itemFeatureId)
        {
            //第一步：通过道具表获取这个道具对应效果表的id
            //第二步：通过道具对应的效果表和英雄的职业为标志找到相应的流程feature 获的ViewId
            ConfItemFeature configItemFeature = Config.Get<ConfItemFeature>(itemFeatureId);
            // When the career config is missing, heroID is 0, so only feature entries with
            // targetId 0 can match.
            ConfRoleCareer confRoleCareer = Config.Get<ConfRoleCareer>(Bean<RoleMan>.Instance.GetRole().careerId);
            int heroID = confRoleCareer != null ? confRoleCareer.hero_id : 0;
            // 这里无须区分Weeding模式
            if (configItemFeature != null)
            {
                // Follows item feature to feature id to feature list, returning the viewId of the
                // first entry aimed at the player's career hero. It logs a warning and returns 0
                // when no entry matches.
                var cfgFeature = Config.Get<ConfFeature>(configItemFeature.featureId);
                if (cfgFeature != null && cfgFeature.features != null)
                {
                    for (int i = 0; i < cfgFeature.features.Length; i++)
                    {
                        if (cfgFeature.features[i].targetId == heroID)
                            return cfgFeature.features[i].viewId;
                    }
                }
            }
            LogMan.Warning(string.Format("找不到 itemFeatureId = {0}的viewId", itemFeatureId.ToString()));
            return 0;
        }

        public List<DataItem> GetItemsByBagType(BagType bagType)
        {
            // ToList takes a snapshot of the bag's items. Later additions or removals do not
            // change the returned list, but the DataItem objects in it are shared with the store.
            return data.packages[bagType].items.Values.ToList();
        }

        public ConfItem GetItemConf(int confId)
        {
            return Config.Get<ConfItem>(confId);
        }

        public DataLuckyBoardChangeCard GetLuckyBoardChangeCardData(int changeIdConfId)
        {
            // Creates a new wrapper on each call around the change-card config for this id.
            var returnVal = new DataLuckyBoardChangeCard();
            returnVal.conf = Config.Get<ConfItemChangeCard>(changeIdConfId, false);
            return returnVal;
        }

        /// <summary>
        /// 获取背包模块配置信息
        /// </summary>
        /// <returns></returns>
        public ConfBagShow GetBagShowConf(ModuleName moduleName)
        {
            // Returns the first ConfBagShow in dictionary order whose bag_module matches, or null.
            var cfgMap = Config.ReadFullDict<ConfBagShow>().Values.GetEnumerator();
            while (cfgMap.MoveNext())
            {
                if (cfgMap.Current.bag_module == moduleName)
                    return cfgMap.Current;
            }
            return null;
        }

        public void BroadcastSuperWeaponFragComposed()
        {
            if (OnSuperWeaponFragComposed != null)
                OnSuperWeaponFragComposed();
        }

        #region 礼包相关

        /// <summary>
        /// Adds the gift's conditions in a fixed order: interval, fixed time, dungeon, role level,
        /// VIP level, server days. If none apply, the list is just [None]. Example: a gift with
        /// only roleLevel 30 set gives [RoleLevelOpen]. DelayGiftCanUse reports the first unmet
        /// condition in this order.
        /// </summary>
        [NoToLua]
        public List<DelayGiftOpenType> GetDelayGiftOpenType(ConfItemGift giftItme)
        {
            var openList = new List<DelayGiftOpenType>();

            //判断开启时间是否大于0	
            if (giftItme.intervalTime.Seconds != 0)
            {
                openList.Add(DelayGiftOpenType.IntervalTimeOpen);
            }
            //判断是否达到了指定时间可以开启礼包
            if (!Bean<TimeMan>.Instance.IsDefaultDateTime(giftItme.stationaryOpentime))
            {
                openList.Add(DelayGiftOpenType.StationaryTimeOpen);
            }

            //判断通关副本可以开启礼包		
            if (giftItme.dungeonId != 0)
            {
                openList.Add(DelayGiftOpenType.DungeonIdOpen);
            }

            //判断角色等级可以开启礼包
            if (giftItme.roleLevel != 0)
            {
                openList.Add(DelayGiftOpenType.RoleLevelOpen);
            }

            if (giftItme.req_vip_level != 0)
            {
                openList.Add(DelayGiftOpenType.RoleVipLevelOpen);
            }

            //判断开服天数
            if (giftItme.serviceOpenDay != 0)
            {
                openList.Add(DelayGiftOpenType.ServiceOpenDayOpen);
            }

            //如果没有任何的解锁条件的话，则设置为有NONE的解锁条件
            if (openList.Count == 0)
            {
                openList.Add(DelayGiftOpenType.None);
            }

            return openList;
        }

        /// <summary>
        /// Remaining wait = intervalTime seconds - (Now - createTime). It returns true with that
        /// wait while it is positive. Example: 3600 seconds needed and 1000 elapsed gives true and
        /// 2600; once 3600 have elapsed it returns false with needSeconds 0.
        /// </summary>
        [NoToLua]
        public bool GetDelayGiftIntervalTime(ConfItemGift giftItme, long createTime, out long needSeconds)
        {
            long tempTimeSpan = giftItme.intervalTime.Seconds - (Bean<TimeMan>.Instance.Now - createTime);
            needSeconds = 0;
            if (tempTimeSpan > 0)
            {
                needSeconds = tempTimeSpan;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Appends one line per condition after the localized prefix, each followed by a newline. A
        /// gift with no conditions gets an empty line for None.
        /// </summary>
        [NoToLua]
        public string GetDelayGiftOpenCondition(ConfItemGift giftItem)
        {

            if (giftItem == null)
            { return ""; }

            string conditionInfo = Locale.L("MainPackageTips_Item_Condition");
            var levelInfo = GetDelayGiftOpenType(giftItem);

            for (int i = 0; i < levelInfo.Count; ++i)
            {
                conditionInfo += GetDelayGiftOpenConditionWithoutprefixion(giftItem, levelInfo[i]) + "\n";
            }
            return conditionInfo;
        }

        /// <summary>
        /// Each condition formats its own localized text with the matching config value. None, and
        /// any value not listed, gives an empty string.
        /// </summary>
        [NoToLua]
        public string GetDelayGiftOpenConditionWithoutprefixion(ConfItemGift giftItem, DelayGiftOpenType openType)
        {
            if (giftItem == null)
            { return ""; }

            string conditionInfo = "";

            switch (openType)
            {
                case DelayGiftOpenType.RoleLevelOpen:
                    conditionInfo += Locale.L("ItemGift_condition_RoleLevelOpen", giftItem.roleLevel);
                    break;
                case DelayGiftOpenType.RoleVipLevelOpen:
                    conditionInfo += Locale.L("ItemGift_condition_RoleVipLevelOpen", giftItem.req_vip_level);
                    break;
                case DelayGiftOpenType.IntervalTimeOpen:
                    conditionInfo += Locale.L("ItemGift_condition_IntervalTimeOpen", Bean<TimeMan>.Instance.FormatTimeToDHMS(giftItem.intervalTime.Seconds));
                    break;
                case DelayGiftOpenType.DungeonIdOpen:
                    // The dungeon name is looked up through DungeonMan and its short_name is
                    // localized before it is placed in the condition text.
                    conditionInfo += Locale.L("ItemGift_condition_DungeonIdOpen", Locale.L(Bean<DungeonMan>.Instance.GetConfDungeon(giftItem.dungeonId).short_name));
                    break;
                case DelayGiftOpenType.StationaryTimeOpen:
                    conditionInfo += Locale.L("ItemGift_condition_StationaryTimeOpen", Bean<TimeMan>.Instance.DateTimeToStringYMDHM(Bean<TimeMan>.Instance.ServerUtcTime(giftItem.stationaryOpentime)));
                    break;
                case DelayGiftOpenType.ServiceOpenDayOpen:
                    conditionInfo += Locale.L("ItemGift_condition_ServiceOpenDayOpen", giftItem.serviceOpenDay);
                    break;
                default:
                    conditionInfo = "";
                    break;
            }
            return conditionInfo;
        }

        /// <summary>
        /// For callers that only need the yes/no answer; the blocking condition is discarded.
        /// </summary>
        [NoToLua]
        public bool DelayGiftCanUseWithoutOpenType(DataItem itemData)
        {
            ItemMan.DelayGiftOpenType openType = ItemMan.DelayGiftOpenType.None;
            return this.DelayGiftCanUse(itemData, out openType);
        }

        /// <summary>
        /// Items whose config is not a gift are treated as usable. For gifts, conditions are
        /// checked in GetDelayGiftOpenType's order, and the first one not met is returned through
        /// openType along with false.
        /// </summary>
        [NoToLua]
        public bool DelayGiftCanUse(DataItem itemData, out ItemMan.DelayGiftOpenType openType)
        {
            openType = ItemMan.DelayGiftOpenType.None;

            var itemConfig = itemData.Conf as ConfItemGift;
            if (itemConfig == null || itemData == null)
            {
                return true;
            }

            var timeList = Bean<ItemMan>.Instance.GetDelayGiftOpenType(itemConfig);
            for (int i = 0; i < timeList.Count; ++i)
            {
                if (GetStateByDelayGiftOpenType(itemData, timeList[i]) == false)
                {
                    openType = timeList[i];
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Each condition compares current state with the gift config: role level and VIP level
        /// must be at least the required value, the interval must have elapsed, and the dungeon
        /// must be finished. Now must have reached the fixed time, and the days since server open
        /// must reach serviceOpenDay. None, and any value not listed, counts as met.
        /// </summary>
        [NoToLua]
        public bool GetStateByDelayGiftOpenType(DataItem itemData, ItemMan.DelayGiftOpenType openType)
        {
            var itemConfig = itemData.Conf as ConfItemGift;
            if (itemConfig == null || itemData == null)
            {
                return true;
            }

            switch (openType)
            {
                case ItemMan.DelayGiftOpenType.RoleLevelOpen:
                    {
                        if (Bean<RoleMan>.Instance.GetLevel() >= itemConfig.roleLevel)
                            return true;
                        return false;
                    }
                case ItemMan.DelayGiftOpenType.RoleVipLevelOpen:
                    {
                        if (Bean<VIPMan>.Instance.CurrentVIPLevel >= itemConfig.req_vip_level)
                            return true;
                        return false;
                    }
                case ItemMan.DelayGiftOpenType.IntervalTimeOpen:
                    {
                        long needSeconds = 0;
                        if (Bean<ItemMan>.Instance.GetDelayGiftIntervalTime(itemConfig, itemData.createTime, out needSeconds))
                            return false;
                        return true;
                    }
                case ItemMan.DelayGiftOpenType.DungeonIdOpen:
                    return Bean<DungeonMan>.Instance.IsFinished(itemConfig.dungeonId);
                case ItemMan.DelayGiftOpenType.StationaryTimeOpen:
                    {
                        long serverNow = Bean<TimeMan>.Instance.ServerUtcTime(itemConfig.stationaryOpentime);
                        if (Bean<TimeMan>.Instance.Now >= serverNow)
                            return true;
                        return false;
                    }
                case ItemMan.DelayGiftOpenType.ServiceOpenDayOpen:
                    {
                        // Example: with serviceOpenDay 7, the gift opens once DaysInTimeSpan of
                        // the time since server open reaches 7.
                        if (TimeUtil.DaysInTimeSpan(Bean<TimeMan>.Instance.Now - Bean<RoleMan>.Instance.GetOpenServerTime()) >= itemConfig.serviceOpenDay)
                            return true;
                        return false;
                    }
                case ItemMan.DelayGiftOpenType.None:
                    return true;
            }

            return true;
        }

        [NoToLua]
        public List<DataItem> CheckDelayGiftData()
        {
            // Returns a new list of the main-pack items that CanShowUseTip accepts.
            var localDelayGifts = new List<DataItem>();
            var allItems = GetPackageItems(BagType.MAIN_PACK);

            var pos = allItems.GetEnumerator();
            while (pos.MoveNext())
            {
                if (CanShowUseTip(pos.Current.Value))
                {
                    localDelayGifts.Add(pos.Current.Value);
                }
            }
            return localDelayGifts;
        }

        [NoToLua]
        public bool CanShowUseTip(DataItem item)
        {
            // A tip is shown only for a recommended gift that has at least one real open
            // condition, has not been recorded in the local save yet, and can be opened now.
            // OnRecvNewGift records such gifts, so a gift it has already handled is not offered
            // here again.
            if (item.Type == ConfItem.Type.ITEM_TYPE_GIFT)
            {
                if (item.Conf == null)
                    return false;
                var conArrItem = item.Conf as ConfItemGift;
                if (conArrItem == null)
                    return false;
                if (!conArrItem.isRecommend)
                    return false;

                //定时开启的礼包，计时没有结束的不显示
                var openType = GetDelayGiftOpenType(conArrItem);
                if (openType.Count == 1 && openType[0] == ItemMan.DelayGiftOpenType.None)
                    return false;

                //已经弹出过Tip不再提示
                if (Bean<SettingsMan>.Instance.dataSaveLocal.GetDelayGiftFromLocal(conArrItem.id) == true)
                    return false;

                //不能开启不显示
                if (DelayGiftCanUseWithoutOpenType(item))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

    }
}
