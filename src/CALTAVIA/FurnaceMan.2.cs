/*
 * Holds the furnace (resolve and reborn) logic: it keeps the furnace capability configuration,
 * decides which capabilities should show a "new" indicator, and sends resolve and reborn requests
 * to the server. OnInit subscribes to config reloads, which rebuild the capability list, and it
 * caches the network manager that every Commit method uses. Each Commit method registers a private
 * handler. On an accepted reply, that handler applies the returned bag and then raises a public
 * event. Static helpers sort, merge and compress ConfBonus lists so the UI can preview what a
 * treasure or equipment reborn gives back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANRAREL;


namespace CALTAVIA
{
    public class FurnaceMan : Bean<FurnaceMan>
    {
        public class Data
        {
            public object data;
            public bool isChecked;
            public int luaItemIndex;
        }
        /// <summary>
        /// Rebuilt on each config load or reload, in ascending id order, and never contains null
        /// entries; callers get the live list, not a copy.
        /// </summary>
        private readonly List<ConfFurnaceCapability> capabilities = new List<ConfFurnaceCapability>();
        public List<ConfFurnaceCapability> Capabilities{ get { return capabilities; } }

        /// <summary>
        /// List.Find returns the first match, so if two entries share a capability and luaItemIndex
        /// the one with the lower id wins; it returns null when nothing matches.
        /// </summary>
        public ConfFurnaceCapability GetConfCapability(FurnaceCapability capability, int luaitemIndex = 0)
        {
            ConfFurnaceCapability conf = capabilities.Find(o => o.capability == capability && o.luaItemIndex == luaitemIndex);
            return conf;
        }

        /// <summary>
        /// Both lists are cleared and refilled by CalculateNumOfNew, so NeedIndicator reflects only
        /// the last call and only the reborn-or-resolve side that call asked for.
        /// </summary>
        private readonly List<FurnaceCapability> nonLuaItemIndicators = new List<FurnaceCapability>();
        private readonly List<int> luaItemIndicators = new List<int>();
        /// <summary>
        /// Lua items are matched by their luaItemIndex because they all share the LuaItem
        /// capability value; every other capability is matched by the capability itself.
        /// </summary>
        public bool NeedIndicator(ConfFurnaceCapability confCapability)
        {
            switch (confCapability.capability)
            {
                case FurnaceCapability.LuaItem:
                    return luaItemIndicators.Contains(confCapability.luaItemIndex);
                default:
                    return nonLuaItemIndicators.Contains(confCapability.capability);
            }
        }

        /// <summary>
        /// Static map from equipment uuid to a grading value, read by EquipmentsRebornSort; it
        /// lives outside any instance and survives until ClearEquipmentGradingCache.
        /// </summary>
        static readonly Dictionary<long, int> equipmentGradingCache = new Dictionary<long, int>();
        public static bool IsEquipmentGradingCached()
        {
            return 0 < equipmentGradingCache.Count;
        }
        public static void ClearEquipmentGradingCache()
        {
            equipmentGradingCache.Clear();
        }
        /// <summary>
        /// Dictionary.Add throws on a uuid that is already present, so clear the cache before
        /// filling it again.
        /// </summary>
        public static void AddEquipmentGradingCache(long uuid, int grading)
        {
            equipmentGradingCache.Add(uuid, grading);
        }
        /// <summary>
        /// Comparison for sorting bag slots: higher Quality first, then higher cached grading (only
        /// when both uuids are cached), then higher id; any slot that is not equipment compares
        /// equal. Example: qualities 4 and 5 give 5-4=1, so the quality-5 item sorts ahead.
        /// </summary>
        public static int EquipmentsRebornSort(DataBagSlot l, DataBagSlot r)
        {
            DataItemEquipment d1 = l.dataItem as DataItemEquipment;
            DataItemEquipment d2 = r.dataItem as DataItemEquipment;
            if (d1 == null || d2 == null)
            {
                return 0;
            }

            int res = d2.Quality - d1.Quality;
            if (res != 0)
            {
                return res;
            }

            if (equipmentGradingCache.ContainsKey(d1.uuid) && equipmentGradingCache.ContainsKey(d2.uuid))
            {
                res = equipmentGradingCache[d1.uuid] - equipmentGradingCache[d2.uuid];
                if (res != 0)
                {
                    return -res;
                }
            }

            return d2.id - d1.id;
        }
        //先把英雄&碎片 分解出来
        public static int HeroAndFragmentFirst(ConfBonus l, ConfBonus r)
        {
            // Only differing bonus types are ranked: a hero entry sorts after the other entry, and
            // otherwise an entry whose bonus_id resolves to a hero fragment sorts after.
            // Everything else falls back to ascending bonus_id. Example: an item with id 10 and a
            // hero with id 5 return 1 for the hero side, so the item comes first.
            if (l.bonus_type != r.bonus_type)
            {
                if (EGoodsType.GOODS_HERO == l.bonus_type)
                {
                    return 1;
                }

                if (EGoodsType.GOODS_HERO == r.bonus_type)
                {
                    return -1;
                }

                ConfItemHeroFragment lFragment = Config.Get<ConfItemHeroFragment>(l.bonus_id, false);
                if (null != lFragment)
                {
                    return 1;
                }

                ConfItemHeroFragment rFragment = Config.Get<ConfItemHeroFragment>(r.bonus_id, false);
                if (null != rFragment)
                {
                    return -1;
                }
            }

            return l.bonus_id - r.bonus_id;
        }

        /// <summary>
        /// Set in OnInit; every Commit method uses it, so they must not run before initialisation.
        /// </summary>
        private NetworkMan net;

        public override void OnInit()
        {
            // Subscribing here means the capability list stays empty until the config loads or
            // reloads at least once.
            Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
            net = Bean<NetworkMan>.Instance;
        }

        public void OnConfigLoadOrReload(bool firstload)
        {
            // Clearing first keeps a reload from leaving stale or duplicate capabilities behind.
            capabilities.Clear();
            foreach (var o in Config.ReadFullDict<ConfFurnaceCapability>().Values)
            {
                if (o != null)
                    capabilities.Add(o);
            }
            capabilities.Sort((l, r) => l.id - r.id);
        }

        /// <summary>
        /// Each Commit method follows one pattern: build the task, attach the matching *Re handler,
        /// and hand it to SyncCommit; results reach callers only through the public events.
        /// </summary>
        public void CommitHeroResolve(long[] hero_uuids)
        {
            TaskHeroDecompose task = new TaskHeroDecompose(hero_uuids);
            task.OnFinish(OnHeroResolveRe);
            net.SyncCommit(task);
        }
        public void CommitHeroReborn(long hero_uuid)
        {
            TaskHeroReborn task = new TaskHeroReborn(hero_uuid);
            task.OnFinish(OnHeroRebornRe);
            net.SyncCommit(task);
        }
        public void CommitEquipmentResolve(long[] equip_uuids)
        {
            TaskEquipmentDec task = new TaskEquipmentDec(equip_uuids);
            task.OnFinish(OnEquipmentResolveRe);
            net.SyncCommit(task);
        }
        public void CommitTreasureReborn(long treasure_uuid)
        {
            TaskTreasureReborn task = new TaskTreasureReborn(treasure_uuid);
            task.OnFinish(OnTreasureRebornRe);
            net.SyncCommit(task);
        }
        /// <summary>
        /// The request is built from ResolveDataDic, so that dictionary must hold the uuid-to-count
        /// entries before this is called.
        /// </summary>
        public void CommitFragmentResolve(long[] frag_uuids)
        {
            TaskFragmentResolve task = new TaskFragmentResolve(ResolveDataDic);
            task.OnFinish(OnFragmentResolveRe);
            net.SyncCommit(task);
        }
        public void CommitGemReborn(long gem_uuid)
        {
            TaskGemReborn task = new TaskGemReborn(gem_uuid);
            task.OnFinish(OnGemRebornRe);
            net.SyncCommit(task);
        }
        public void CommitEquipmentReborn(long equipment_uuid)
        {
            TaskEquipmentReborn task = new TaskEquipmentReborn(equipment_uuid);
            task.OnFinish(OnEquipmentRebornRe);
            net.SyncCommit(task);
        }

        /// <summary>
        /// Walks the capabilities that belong to the requested side (reborn or resolve) and flags
        /// one when enough candidates exist. A candidate's quality must not exceed
        /// indicator_quality, and at least indicator_count of them are needed. Example:
        /// indicator_quality 3 and indicator_count 5, with six eligible heroes of quality 3 or
        /// lower, flags HeroResolve. HeroReborn, TreasureReborn and GemReborn are never flagged
        /// here.
        /// </summary>
        public bool CalculateNumOfNew(bool isReborn)
        {
            nonLuaItemIndicators.Clear();
            luaItemIndicators.Clear();

            for (int i = 0; i < capabilities.Count; ++i)
            {
                ConfFurnaceCapability conf = capabilities[i];
                int undeal_num = 0;
                if (conf.isReborn != isReborn)
                {
                    continue;
                }
                switch (conf.capability)
                {
                    case FurnaceCapability.HeroResolve:
                        // Heroes in a troop or assisting, and heroes without a Conf, are not
                        // counted.
                        undeal_num = Bean<HeroMan>.Instance.GetHeroCount(hero => hero != null && !Bean<HeroMan>.Instance.IsInTroopOrAssist(hero) && hero.Conf != null && conf.indicator_quality >= hero.Quality);
                        if (conf.indicator_count <= undeal_num)
                        {
                            nonLuaItemIndicators.Add(conf.capability);
                        }
                        break;
                    case FurnaceCapability.HeroReborn:
                        break;
                    case FurnaceCapability.EquipResolve:
                        // Equipment worn by any hero is excluded from the count.
                        undeal_num = Bean<EquipmentMan>.Instance.GetEquipmentByContition(equip => equip != null && conf.indicator_quality >= equip.Quality && !Bean<EquipmentMan>.Instance.IsEquippedOnAnyHero(equip.uuid)).Count;
                        if (conf.indicator_count <= undeal_num)
                        {
                            nonLuaItemIndicators.Add(conf.capability);
                        }
                        break;
                    case FurnaceCapability.TreasureReborn:
                        break;
                    case FurnaceCapability.FragmentResolve:
                        undeal_num = Bean<ItemMan>.Instance.GetHeroFragmentByCondition(fragment => fragment != null && conf.indicator_quality >= fragment.Quality).Count;
                        if (conf.indicator_count <= undeal_num)
                        {
                            nonLuaItemIndicators.Add(conf.capability);
                        }
                        break;
                    case FurnaceCapability.GemReborn:
                        break;
                    case FurnaceCapability.LuaItem:
                        // Lua decides for each Lua item; its entries are recorded by luaItemIndex
                        // so that NeedIndicator can look them up.
                        bool needIndicator = Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnBoolean(@"FF.FurnaceMan", @"CalculateNew", new object[] { conf });
                        if (Convert.ToBoolean(needIndicator))
                        {
                            luaItemIndicators.Add(conf.luaItemIndex);
                        }
                        break;
                }
            }

            // True when at least one capability on the requested side got an indicator.
            return 0 < nonLuaItemIndicators.Count || 0 < luaItemIndicators.Count;
        }

        public void BroadCastLuaItemProcessOver()
        {
            if (OnLuaItemProcessOver != null)
            {
                OnLuaItemProcessOver();
            }
        }

        /// <summary>
        /// Raised by the reply handlers after the returned bag has been applied; OnHeroResolve also
        /// passes the task's HeroDecomposed array.
        /// </summary>
        public FFAction<long[]> OnHeroResolve;
        public FFAction OnHeroReborn;
        public FFAction OnEquipmentDec;
        public FFAction OnTreasureReborn;
        public FFAction OnFragmentResolve;
        public FFAction OnGemReborn;
        public FFAction OnEquipmentReborn;
        public FFAction OnLuaItemProcessOver;

        /// <summary>
        /// For each configured gift package, finds the first gem item in the list whose quality
        /// matches the gift's quality and packs it into whole gifts of gift_package_volume.
        /// Example: volume 10 and 25 gems add a gift entry with count 2 and leave 5 gems. With 20
        /// gems the gem entry is removed. The list is changed in place.
        /// </summary>
        public static void MergeGemDogFood(List<ConfBonus> list)
        {
            int[] gifts = Config.itemgemconst.gem_dog_food_gift_packages;
            for (int i = 0 ; i < gifts.Length ; ++i)
            {
                ConfItemGift conf = Config.Get<ConfItemGift>(gifts[i]);

                int idx = list.FindIndex(c =>
                {
                    if (EGoodsType.GOODS_ITEM == c.bonus_type)
                    {
                        ConfItemGem gem = Config.Get<ConfItemGem>(c.bonus_id, false);
                        if (gem != null && gem.quality == conf.quality)
                        {
                            return true;
                        }
                    }
                    return false;
                });

                if (-1 == idx)
                {
                    continue;
                }

                // Integer division, so a count below the volume gives 0 and no gift entry is
                // added.
                int giftCnt = list[idx].bonus_count / Config.itemgemconst.gift_package_volume;
                if (0 < giftCnt)
                {
                    List<ConfBonus> giftList =list;
                    // The gift entry is appended at the end, which leaves idx pointing to the same
                    // gem entry for the update or removal below.
                    giftList.Add(new ConfBonus() { bonus_count = giftCnt, bonus_id = gifts[i], bonus_type = EGoodsType.GOODS_ITEM });
                }

                if (giftCnt * Config.itemgemconst.gift_package_volume < list[idx].bonus_count)
                {
                    ConfBonus c = list[idx];
                    // The ConfBonus object is changed in place, so any other reference to it sees
                    // the reduced count.
                    c.bonus_count = c.bonus_count - giftCnt * Config.itemgemconst.gift_package_volume;
                }
                else
                {
                    list.RemoveAt(idx);
                }
            }
        }

        /// <summary>
        /// All reply handlers ignore rejected or mistyped tasks. Tracking is started before the bag
        /// is applied and the stop event is broadcast afterwards, so the changes made in between
        /// are grouped.
        /// </summary>
        private void OnHeroResolveRe(NetworkTask t)
        {
            TaskHeroDecompose task = t as TaskHeroDecompose;
            if (task != null && task.IsAccpeted)
            {
                Bean<TrackerMan>.Instance.StartTrack();

                TaskHeroDecompose.Result result = (TaskHeroDecompose.Result)task.GetResult();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.bonusBag);

                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);

                if (OnHeroResolve != null)
                {
                    OnHeroResolve(task.HeroDecomposed);
                }
            }
        }
        private void OnHeroRebornRe(NetworkTask t)
        {
            TaskHeroReborn task = t as TaskHeroReborn;
            if (task != null && task.IsAccpeted)
            {
                TaskHeroReborn.Result result = (TaskHeroReborn.Result)task.GetResult();
                // 回退英雄信息
                for (int i = 0; i < result.bonusBag.heros.Count; i++)
                {
                    // For each leading hero that is not deleted, a deletion record with the same
                    // uuid is appended. The loop stops at the first deleted entry, which is at the
                    // latest the first appended record. Example: [A, B] becomes [A, B, A-deleted,
                    // B-deleted] and breaks at index 2.
                    if (!result.bonusBag.heros[i].is_delete)
                    {
                        LANRAREL.Realm.GHero gHero = new LANRAREL.Realm.GHero();
                        gHero.uuid = result.bonusBag.heros[i].uuid;
                        gHero.is_delete = true;
                        result.bonusBag.heros.Add(gHero);
                    }
                    else
                    {
                        break;
                    }
                }
                // The records are sorted before syncing, so the order in which they are applied
                // follows SortGHeroForReborn rather than the order in which they were appended.
                result.bonusBag.heros.Sort(SortMan.SortGHeroForReborn);

                Bean<TrackerMan>.Instance.StartTrack();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.bonusBag);

                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);

                if (OnHeroReborn != null)
                {
                    OnHeroReborn();
                }
            }
        }
        private void OnEquipmentResolveRe(NetworkTask t)
        {
            TaskEquipmentDec task = t as TaskEquipmentDec;
            if (task != null && task.IsAccpeted)
            {
                Bean<TrackerMan>.Instance.StartTrack();

                TaskEquipmentDec.Result result = (TaskEquipmentDec.Result)task.GetResult();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.bonusBag);

                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);

                if (OnEquipmentDec != null)
                {
                    OnEquipmentDec();
                }
            }
        }
        private void OnTreasureRebornRe(NetworkTask t)
        {
            TaskTreasureReborn task = t as TaskTreasureReborn;
            if (task != null && task.IsAccpeted)
            {
                Bean<TrackerMan>.Instance.StartTrack();

                TaskTreasureReborn.Result result = (TaskTreasureReborn.Result)task.GetResult();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.bonusBag);

                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);

                if (OnTreasureReborn != null)
                {
                    OnTreasureReborn();
                }
            }
        }
        private void OnFragmentResolveRe(NetworkTask t)
        {
            TaskFragmentResolve task = t as TaskFragmentResolve;
            if (task != null && task.IsAccpeted)
            {
                Bean<TrackerMan>.Instance.StartTrack();

                TaskFragmentResolve.Result result = (TaskFragmentResolve.Result)task.GetResult();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.bonusBag);

                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);

                if (OnFragmentResolve != null)
                    OnFragmentResolve();
            }
        }
        private void OnGemRebornRe(NetworkTask t)
        {
            TaskGemReborn task = t as TaskGemReborn;
            if (task != null && task.IsAccpeted)
            {
                Bean<TrackerMan>.Instance.StartTrack();

                TaskGemReborn.Result result = (TaskGemReborn.Result)task.GetResult();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.bonusbag);

                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);

                if (OnGemReborn != null)
                    OnGemReborn();
            }
        }
        private void OnEquipmentRebornRe(NetworkTask t)
        {
            TaskEquipmentReborn task = t as TaskEquipmentReborn;
            if (task != null && task.IsAccpeted)
            {
                Bean<TrackerMan>.Instance.StartTrack();

                TaskEquipmentReborn.Result result = (TaskEquipmentReborn.Result)task.GetResult();
                // This handler applies its result through OnGetGCostOrBonusResult rather than
                // SynGCostOrBonusResultData.
                Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(result.costOrBonusResult, true);

                if (OnEquipmentReborn != null)
                    OnEquipmentReborn();
            }
        }

        /// <summary>
        /// 获得将指定宝物重生后返回的道具列表（因为能获得财宝，所以包含宝物和胶囊，也要处理现有胶囊的折现问题）
        /// </summary>
        /// <returns>肯能会有多个同一类型的物品，但不会有无效的物品</returns>
        public List<ConfBonus> GetBonusOfTreasureRebornAfterCompressTreasureGifts(DataItemTreasure treasure)
        {
            // Builds the raw reborn list first and then folds the treasure copies it contains into
            // gift packages.
            List<ConfBonus> bonuses = GetBonusOfTreasureReborn(treasure);
            CompressTreasureGifts(bonuses, treasure.Conf as ConfItemTreasure);
            return bonuses;
        }

        /// <summary>
        /// Replaces whole multiples of the package size with the treasure's gift package. The
        /// package size is the count of the gift's first contained item. Example: 23 copies with a
        /// package of 10 add a gift entry of 2 and leave 3 copies. Returns without changes when the
        /// config is null.
        /// </summary>
        public static void CompressTreasureGifts(List<ConfBonus> bonuses, ConfItemTreasure treasureConf)
        {
            if (treasureConf == null)
            {
                return;
            }

            ConfBonus treasureInBonuses = bonuses.Find(o => o.bonus_type == EGoodsType.GOODS_ITEM && o.bonus_id == (treasureConf != null ? treasureConf.id : 0));
            int treasureCountInBonuses = treasureInBonuses != null ? treasureInBonuses.bonus_count : 0;
            ConfItemGift gift = treasureConf == null ? null : Config.Get<ConfItemGift>(treasureConf.treasure_package_id);
            if (gift != null)
            {
                // The gift entry is added even when the division gives 0, so a count-0 entry can
                // appear; MergeBonuses removes such zero entries.
                int giftBonusWillToBe = treasureCountInBonuses / gift.contained_items[0].bonus.bonus_count;
                bonuses.Add(new ConfBonus() { bonus_count = giftBonusWillToBe, bonus_id = gift.id, bonus_type = EGoodsType.GOODS_ITEM });
                treasureCountInBonuses -= giftBonusWillToBe * gift.contained_items[0].bonus.bonus_count;
            }
            // The matching entry is changed in place and is kept even when its count drops to 0.
            if (treasureInBonuses != null)
            {
                treasureInBonuses.bonus_count = treasureCountInBonuses;
            }
        }

        /// <summary>
        /// 获得将指定宝物重生后返回的道具列表
        /// </summary>
        /// <param name="treasure">要操作的宝物数据</param>
        /// <returns>肯能会有多个同一类型的物品，但不会有无效的物品</returns>
        public List<ConfBonus> GetBonusOfTreasureReborn(DataItemTreasure treasure)
        {
            // Builds the reborn preview in three parts: strengthen experience returned as
            // experience items and their gift packages, spent money and cash, and refine materials
            // together with the treasure copies that the refine levels consumed.
            List<ConfBonus> upBonuses = new List<ConfBonus>();

            //1】基本强化经验转回，此部分的全部转成经验胶囊返回
            TreasureMan tMan = Bean<TreasureMan>.Instance;
            // Experience that comes from the treasure itself is left out, because the treasure is
            // returned as copies in part 3.
            int strengtheExp = tMan.GetTreasureStrengthenExpExcludeSelf(treasure); //除去宝物自身经验
            // Treasures that cannot be equipped are used as the experience items that the
            // strengthen experience is converted into.
            List<ConfItemTreasure> treasures = new List<ConfItemTreasure>(3);
            foreach (var t in Config.ReadFullDict<ConfItemTreasure>().Values)
            {
                if (!t.can_equip)
                {
                    treasures.Add(t);
                }
            }
            if (treasures.Count != 0)
            {
                // Greedy conversion from the largest base_strengthen_exp down. Example: 1250 exp
                // with items worth 500 and 100 gives 2 of the first (250 left), then 2 of the
                // second (50 left). A remainder smaller than the smallest item is dropped.
                treasures.Sort((a, b) => b.base_strengthen_exp - a.base_strengthen_exp); //按经验值从大到小排
                for (var i = treasures.GetEnumerator(); strengtheExp > 0 && i.MoveNext();)
                {
                    if (i.Current == null)
                    {
                        continue;
                    }
                    // The experience is deducted before the gift lookup, so an item with no gift
                    // config still uses up its share.
                    int expNum = strengtheExp / i.Current.base_strengthen_exp;
                    strengtheExp -= expNum * i.Current.base_strengthen_exp;
                    if (expNum <= 0)
                    {
                        continue;
                    }
                    ConfItemGift gift = Config.Get<ConfItemGift>(i.Current.treasure_package_id, false);
                    if (gift == null)
                    {
                        continue;
                    }
                    // The first contained item's count is how many of these items one gift holds;
                    // the result is split into whole gifts plus loose items, and a gift entry is
                    // added even when giftCount is 0.
                    int giftExp = gift.contained_items[0].bonus.bonus_count; //大礼包的经验值
                    int giftCount = expNum / giftExp;
                    upBonuses.Add(new ConfBonus() { bonus_type = EGoodsType.GOODS_ITEM, bonus_count = giftCount, bonus_id = gift.id });
                    int normalCount = expNum - giftCount * giftExp;
                    if (normalCount <= 0)
                    {
                        continue;
                    }
                    upBonuses.Add(new ConfBonus() { bonus_type = EGoodsType.GOODS_ITEM, bonus_count = normalCount, bonus_id = i.Current.id });
                }
            }

            //2】返还玩家花在宝物上面的金钱和神石
            if (treasure.SumMoneyk != 0)
            {
                ConfBonus bonusMoney = new ConfBonus() { bonus_type = EGoodsType.GOODS_MONEY, bonus_id = 0, bonus_count = -(int)treasure.SumMoneyk };
                upBonuses.Add(bonusMoney);
            }
            if (treasure.SumCash != 0)
            {
                ConfBonus bonusCash = new ConfBonus() { bonus_type = EGoodsType.GOODS_CASH, bonus_id = 0, bonus_count = -treasure.SumCash };
                upBonuses.Add(bonusCash);
            }

            //3】返还每一级的材料
            int needExp = 0;
            // Walks every level below RefineLevel. Only item-type refine costs are returned; other
            // cost types are skipped here.
            for (int level = treasure.RefineLevel - 1; level >= 0; level--)
            {
                ConfTreasureRefine.RefineOnceCost[] refineOnceCosts = tMan.GetRefineCosts(level, treasure.TreasureConf.qualification);
                for (int i = 0; i < refineOnceCosts.Length; i++)
                {
                    ConfTreasureRefine.RefineOnceCost costInBonus = refineOnceCosts[i];
                    if (costInBonus.cost_type != EGoodsType.GOODS_ITEM)
                    {
                        continue;
                    }
                    ConfBonus lvlupBonus = new ConfBonus() { bonus_type = EGoodsType.GOODS_ITEM, bonus_count = costInBonus.cost_count, bonus_id = costInBonus.cost_id };
                    upBonuses.Add(lvlupBonus);
                }
                // needExp counts the copies of the treasure itself that were used to refine.
                needExp += tMan.GetRefineNeedSelfCount(level, treasure.TreasureConf.qualification);
            }
            //加上少计算的最后一级所需经验
            needExp += 1;
            // The +1 above makes needExp at least 1, so a treasure at RefineLevel 0 still returns
            // one copy of itself. Example: self counts 1 and 2 for levels 0 and 1 give 1+2+1=4
            // copies.
            upBonuses.Add(new ConfBonus() { bonus_id = treasure.id, bonus_count = needExp, bonus_type = EGoodsType.GOODS_ITEM });

            return upBonuses;
        }

        /// <summary>
        /// Lists what an equipment reborn gives back: the equipment itself, refine stones, spent
        /// money and cash, star-lift costs, and the alchemy reborn bonuses of the current alchemy
        /// level.
        /// </summary>
        public List<ConfBonus> GetBonusOfEquipmentReborn(DataItemEquipment equipment)
        {
            List<ConfBonus> upBonuses = new List<ConfBonus>();

            //1.返回装备
            ConfItemEquipment conf = Config.Get<ConfItemEquipment>(equipment.id);
            if (conf != null)
            {
                upBonuses.Add(new ConfBonus { bonus_count = 1, bonus_id = conf.id, bonus_type = EGoodsType.GOODS_ITEM });
            }

            //2.返回重铸的神石
            EquipmentMan em = Bean<EquipmentMan>.Instance;
            // The refine stone's item id is read from the refine cost entry at arguments (1, 1)
            // and is reused for the whole SumRefineStoneCost.
            int itemId = em.GetEquipmentRefineCost(1, 1).refine_once_cost.cost_id;
            if (equipment.SumRefineStoneCost != 0)
            {
                ConfBonus bonusFromBase = new ConfBonus()
                {
                    bonus_type = EGoodsType.GOODS_ITEM,
                    bonus_id = itemId,
                    bonus_count = equipment.SumRefineStoneCost
                };
                upBonuses.Add(bonusFromBase);
            }

            //3.返还材料
            if (equipment.SumMoney != 0)
            {
                ConfBonus bonusFromBase = new ConfBonus()
                {
                    bonus_type = EGoodsType.GOODS_MONEY,
                    bonus_id = 0,
                    bonus_count = -(int)equipment.SumMoney
                };
                upBonuses.Add(bonusFromBase);
            }
            if (equipment.SumCash != 0)
            {
                ConfBonus bonusCash = new ConfBonus()
                {
                    bonus_type = EGoodsType.GOODS_CASH,
                    bonus_id = 0,
                    bonus_count = -equipment.SumCash
                };
                upBonuses.Add(bonusCash);
            }
            if (0 < equipment.StarCount)
            {
                // The using block disposes the TempList once its costs have been copied into new
                // ConfBonus entries.
                using (TempList<ConfCost> sumCosts = EquipmentMan.GetEquipmentStarLiftedUsedSumCosts(equipment))
                {
                    for (int i = 0; i < sumCosts.Count; ++i)
                    {
                        ConfBonus bonusFromBase = new ConfBonus()
                        {
                            bonus_type = sumCosts[i].cost_type,
                            bonus_id = sumCosts[i].cost_id,
                            bonus_count = sumCosts[i].cost_count
                        };
                        upBonuses.Add(bonusFromBase);
                    }
                }
            }

            if (0 < equipment.AlchemyLevel)
            {
                // AlchemyLevel counts from 1 and the array from 0. Example: level 3 reads
                // alchemys[2].
                var alchemyid = equipment.EquipmentConf.alchemys[equipment.AlchemyLevel-1];
                var alchemyConf = Config.Get<ConfEquipmentAlchemy>(alchemyid);
                upBonuses.AddRange(alchemyConf.reborn_bonuses);
            }

            return upBonuses;
        }

        /// <summary>
        /// 合并一组bonus 的重复项和计算相抵项，得到的结果会切除无效项目删除列尾的无效项目，但列中可能存在无效项目
        /// </summary>
        /// <param name="bonuses"></param>
        /// <returns>肯能存在无效项</returns>
        public static List<ConfBonus> MergeBonuses(IList<ConfBonus> bonuses)
        {
            // Works on copies, so the caller's ConfBonus objects and list are left unchanged.
            List<ConfBonus> list = new List<ConfBonus>();

            int count = bonuses.Count();
            for (int i = 0; i < count; i++)
            {
                list.Add(new ConfBonus{
                    bonus_type = bonuses[i].bonus_type,
                    bonus_id = bonuses[i].bonus_id,
                    bonus_count = bonuses[i].bonus_count
                });
            }

            // Quadratic merge: every later entry with the same type and id is added into the first
            // occurrence and set to null. Negative counts cancel positive ones. Example: item 5
            // with +3, money -100 and item 5 with -3 leaves only the money entry once zeros are
            // dropped.
            for (int i = 0; i < count; i++)
            {
                if (list[i] == null)
                {
                    continue;
                }
                ConfBonus cur = list[i];
                for (int j = i + 1; j < count; j++)
                {
                    if (list[j] == null)
                    {
                        continue;
                    }
                    ConfBonus cur2 = list[j];
                    if (cur.bonus_type == cur2.bonus_type && cur.bonus_id == cur2.bonus_id)
                    {
                        cur.bonus_count += cur2.bonus_count;
                        list[j] = null;
                    }
                }
            }

            // Entries whose merged count is 0 are dropped; negative totals remain.
            for (int i = 0; i < count; i++)
            {
                if (list[i] != null && list[i].bonus_count == 0) //把计算结果为0的项目清除掉
                {
                    list[i] = null;
                }
            }

            // Each null slot takes the next non-null entry after it, so the surviving entries end
            // up together at the front in their original order.
            for (int i = 0; i < count; i++) //把无效项目统一排到一起
            {
                if (list[i] == null)
                {
                    int j = i + 1;
                    for (; j < count && list[j] == null; j++);
                    if (j >= count)
                    {
                        break;
                    }
                    list[i] = list[j];
                    list[j] = null;
                }
            }

            // After the compaction above, all nulls are at the end, so this trim leaves the
            // returned list with no null entries.
            for (int i = count - 1; i >= 0; i--) //删掉列尾的无效项目
            {
                if (list[i] == null)
                {
                    list.RemoveAt(i);
                }
                else
                {
                    break;
                }
            }

            return list;
        }

        /// <summary>
        /// Sorts in place by descending bonus_id. Each listed pair is pinned so that its first id
        /// sorts ahead of its second, which reverses their plain descending order.
        /// </summary>
        public static void SortMergedBonuses_TreasureReborn(List<ConfBonus> bonuses)
        {
            bonuses.Sort((a, b) =>
            {
                if (a.bonus_id == 430010 && b.bonus_id == 500002) //花木蜡烛的大礼包、花木蜡烛
                {
                    return -1;
                }
                if (a.bonus_id == 500002 && b.bonus_id == 430010) //花木蜡烛的大礼包、花木蜡烛
                {
                    return 1;
                }
                if (a.bonus_id == 430009 && b.bonus_id == 500001) //鬼火花灯的大礼包、鬼火花灯
                {
                    return -1;
                }
                if (a.bonus_id == 500001 && b.bonus_id == 430009) //鬼火花灯的大礼包、鬼火花灯
                {
                    return 1;
                }
                return b.bonus_id - a.bonus_id;
            });
        }

        /// <summary>
        /// Read by CommitFragmentResolve when it builds its request.
        /// </summary>
        public Dictionary<long, int> ResolveDataDic = new Dictionary<long, int>();   //英雄分解数据，<英雄uuid,要分解的数量>
    }
}
