/*
 * Client-side equipment logic. It keeps a map from 1-based slot position index to worn equipment
 * uuid, held in data.equipments. The map is filled from the login payload and cleared on logout.
 * Query methods combine that map with the equipment bag from ItemMan and with config tables to
 * answer questions about slots, costs, suggestions, suits, resonance and star bonuses. Commit
 * methods send network tasks through NetworkMan. Each reply handler updates local item and slot
 * data, posts attribute-recalculation messages to FightPowerMan, notifies TaskMan and raises this
 * class's callbacks. OnInit must run before any query, since it sets the network and data
 * references.
 */
using System.Collections.Generic;
using System;
using System.Linq;

namespace CALTAVIA
{
    /// <summary>
    /// Reached as a singleton through Bean&lt;EquipmentMan&gt;.Instance. It also implements
    /// IEquipmentModifier, whose explicitly implemented members change the slot map directly with
    /// no network round trip and post no attribute messages. Firing the matching Trigger method
    /// afterwards is what refreshes fight power and raises OnEquipmentPutOn or OnEquipmentPutOff.
    /// </summary>
    public class EquipmentMan : Bean<EquipmentMan>
        , IEquipmentModifier
    {
        /// <summary>
        /// Value of a critical_counts entry that counts as a critical in the quick-strengthen
        /// reply. Entries equal to neither this nor StrengthenSuperCriticalFlag still add to the
        /// total strengthen count but to neither critical counter.
        /// </summary>
        private const int StrengthenCriticalFlag = 1;
        private const int StrengthenSuperCriticalFlag = 2;
        /// <summary>
        /// Lowest number of pieces of one suit, after a predicted put-on, for which
        /// GetEquipmentSuitAtiveationCountIfPutOn reports a count instead of 0.
        /// </summary>
        public const int SuitActiveMinCount = 2;

        /// <summary>
        /// These callbacks are public fields, not events, so any holder of the instance can replace
        /// or invoke them. Every raise in this class checks for null first, so an unassigned
        /// callback is simply skipped.
        /// </summary>
        public FFAction OnEquipmentsChanged = null;
        public FFAction OnEquipmentPutOn = null;
        public FFAction OnEquipmentPutOff = null;
        public FFAction OnEquipmentComposed = null;
        public FFAction OnEquipmentStrengthen = null;
        public FFAction OnEquipmentRefine = null;
        public FFAction OnEquipmentStarLift = null;
        public FFAction OnEquipmentPutOnBatch = null;

        /// <summary>
        /// Raised after an accepted alchemy reply, with the equipment uuid and whether the alchemy
        /// level rose above its previous local value.
        /// </summary>
        public FFAction<long, bool> OnEquipmentAlchemy = null;

        /// <summary>
        /// Raised after an accepted quick strengthen. The arguments are the summed money cost, the
        /// critical count, the super-critical count, and the 0-based slot indexes of items found
        /// worn on the troop.
        /// </summary>
        public FFAction<long, int, int, List<int>> OnEquipmentQuickStrengthen = null;

        /// <summary>
        /// 强化后，根据强化结构，如果存在数值改变会发送！！（强化需要进行属性计算之后方可发送！）
        /// </summary>
        public event System.Action<TaskEquipmentStrengthen.Result, int, int> OnEquipmentStrengthenSuccess;

        /// <summary>
        /// 装备在精炼成功后，如果等级确实有改变，会发送！（精炼需要进行属性计算之后方可发送）
        /// </summary>
        public event System.Action<long, int> OnEquipmentRefineSuccess;

        /// <summary>
        /// Raised when a quick-refine reply comes back null or not accepted; the accepted path
        /// raises OnEquipmentRefine instead.
        /// </summary>
        public FFAction OnEquipmentQuickRefineFail = null;

        /// <summary>
        /// Both references are set only in OnInit. Any call made before it would dereference null.
        /// </summary>
        NetworkMan net;
        DataEquipmentRun data;

        /// <summary>
        /// CommitEquipmentRefine sets this to true before sending its task. Nothing in this class
        /// sets it back to false, so clearing it is left to whoever reads it.
        /// </summary>
        bool waitForServerEquipmentQuickRefineRe;
        public bool WaitForServerEquipmentQuickRefineRe
        {
            get
            {
                return this.waitForServerEquipmentQuickRefineRe;
            }
            set
            {
                this.waitForServerEquipmentQuickRefineRe = value;
            }
        }

        /// <summary>
        /// Caches the network manager and the shared equipment run-data, then hooks login and
        /// logout so the slot map follows the current role.
        /// </summary>
        public override void OnInit()
        {
            net = Bean<NetworkMan>.Instance;
            data = DataRun.Instance.equipments;

            UserMan um = Bean<UserMan>.Instance;
            um.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
            um.OnUserLogout += RecvRoleLogout;
        }

        /// <summary>
        /// No method in this class calls this, including the reply handlers. Subscribers to
        /// OnEquipmentsChanged are notified only when some caller invokes it explicitly.
        /// </summary>
        public void BroadCastChangeEvent()
        {
            if (this.OnEquipmentsChanged != null)
            {
                this.OnEquipmentsChanged();
            }
        }

        //
        // Callbacks:

        private void RecvRoleBasicLoginSuccess(NetRoleData argData)
        {
            // Takes the login payload's dictionary reference as the slot map instead of copying
            // its entries, so later put-on and put-off replies edit that same dictionary.
            data.equipments = argData.equipments.equipments;
        }

        private void RecvRoleLogout()
        {
            // After logout the map is null. GetEquipmentOfPos is the only lookup here that checks
            // for this; every other method that reads data.equipments would throw until the next
            // login fills it again.
            data.equipments = null;
        }


        //
        // Interfaces:

        public int NumOfNewIndicator()
        {
            // allow_null keeps empty troop positions in the list, so i is used directly as the
            // troop index in GetPosIndex. The method returns 1 as soon as any slot of any present
            // hero qualifies, and 0 when none does; it never counts beyond one.
            List<DataHero> heroArray = Bean <HeroMan>.Instance.GetTroopCache(allow_null: true);
            int numOfArray = heroArray.Count;

            for (int i = 0; i < numOfArray; ++i)
            {
                DataHero hero = heroArray[i];
                if (hero == null) { continue; }

                for (int j = 0; j < Config.equipconst.equipment_count_per_hero_pos; ++j)
                {
                    int posIndex = GetPosIndex(i, j);
                    DataItemEquipment equipment = GetDataItemEquipmentOfPos(posIndex);
                    if (equipment == null)
                    {
                        // Equipment positions in the bag checks are 1-based, so 0-based slot j is
                        // passed as j + 1. An empty slot qualifies when the bag holds any unworn
                        // item for that position.
                        if (HasMoreEquipmentInPos(j + 1)) { return 1; } // CONST NUMBER: 1 as NEW
                    }
                    else
                    {
                        // For a filled slot, the checks run in this order and stop at the first
                        // true one: better unworn item, affordable strengthen, refine, then star
                        // lift.
                        bool haveIndicator = HasHighQualityEquipmentInPos(j + 1, equipment.Quality) ||
                            CanEquipmentStrengthen(equipment) ||
                            CanEquipmentRefine(equipment) ||
                            CanEquipmentLiftStar(equipment);
                        if (haveIndicator) { return 1; }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Checks troop positions 0 to hero_count_per_troop - 1. Each position is delegated to
        /// HasTroopIndexHasHeroAndCanEquipHighQualityEquipments, which skips positions without a
        /// hero.
        /// </summary>
        public bool HasTroopHeroCouldEquipHighQualityEquipments()
        {
            for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
            {
                if (HasTroopIndexHasHeroAndCanEquipHighQualityEquipments(i))
                {
                    return true;
                }
            }
            return false;
        }

        public bool HasTroopIndexHasHeroAndHasEmptyEquipIcon(int troopIndex, int pos)
        {
            // pos is 1-based here and is shifted to the 0-based slot index that GetPosIndex
            // expects. Neither of these two methods checks for a hero; the result depends only on
            // the slot map.
            int posIndex = GetPosIndex(troopIndex, pos - 1);
            var equipment = GetDataItemEquipmentOfPos(posIndex);
            return equipment == null;
        }
        public bool HasTroopIndexHasHeroAndHasNotEmptyEquipIcon(int troopIndex, int pos)
        {
            int posIndex = GetPosIndex(troopIndex, pos - 1);
            var equipment = GetDataItemEquipmentOfPos(posIndex);
            return equipment != null;
        }

        public bool HasIndicatorForTroopSlot(int index)
        {
            // Unlike NumOfNewIndicator, this goes through GetEquipmentSuggestType, which never
            // considers strengthening. A slot whose only available action is strengthen gives no
            // indicator here.
            DataHero hero = Bean<HeroMan>.Instance.GetTroopHero(index);
            if (hero == null) { return false; }

            for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
            {
                ItemMan.SuggestType sType = GetEquipmentSuggestType(index, i);
                if (sType != ItemMan.SuggestType.None)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Determines whether the specified troop hero where could equipmented by higher quality equiments.
        /// </summary>
        /// <returns><c>true</c> if the specified troop hero where could equipmented by higher quality equiments; otherwise, <c>false</c>.</returns>
        /// <param name="troopIndex">Troop index.</param>
        public bool HasTroopIndexHasHeroAndCanEquipHighQualityEquipments(int troopIndex)
        {
            List<DataHero> heroArray = Bean<HeroMan>.Instance.GetTroopCache(allow_null: true);
            // troopIndex indexes the cache directly, so it must be below the cache's count or the
            // list indexer throws.
            DataHero hero = heroArray[troopIndex];
            if (hero != null)
            {
                for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
                {
                    int posIndex = GetPosIndex(troopIndex, i);
                    var equipment = GetDataItemEquipmentOfPos(posIndex);
                    // An empty slot passes quality -1, so any unworn bag item for that position
                    // counts as higher quality.
                    if (HasHighQualityEquipmentInEquipmentPos(i + 1, equipment != null ? equipment.Quality : -1, true))
                    {
                        return true;
                    }
                }    
            }
            return false;
        }

        public bool HasTroopIndexHasHeroAndHasEquipmentCanAlchemized(int troopIndex)
        {
            List<DataHero> heroArray = Bean<HeroMan>.Instance.GetTroopCache(allow_null: true);
            DataHero hero = heroArray[troopIndex];
            if (hero != null)
            {
                for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
                {
                    int posIndex = GetPosIndex(troopIndex, i);
                    var equipment = GetDataItemEquipmentOfPos(posIndex);
                    if (equipment != null && equipment.CanAlchemy)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool HasTroopIndexHasHeroAndHasEquipmentEquiped(int troopIndex)
        {
            List<DataHero> heroArray = Bean<HeroMan>.Instance.GetTroopCache(allow_null: true);
            DataHero hero = heroArray[troopIndex];
            if (hero != null)
            {
                for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
                {
                    int posIndex = GetPosIndex(troopIndex, i);
                    var equipment = GetDataItemEquipmentOfPos(posIndex);
                    if (equipment != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether the specified equipment position has high quality equipment in package.
        /// </summary>
        /// <returns><c>true</c> if this instance has high quality equipment in equipment position the specified pos quality; otherwise, <c>false</c>.</returns>
        /// <param name="pos">Equipment Position.</param>
        /// <param name="quality">Quality.</param>
		public bool HasHighQualityEquipmentInEquipmentPos(int pos, int quality, bool available = true)
        {
                // The cell list is disposed when the using block ends, so neither it nor its cells
                // should be kept after this method returns.
                using (var cells = Bean<ItemMan>.Instance.GetPageCells(BagType.EQUIPMENT_PACK))
                {
                    // pos is the 1-based position value, cast straight to the enum. For example,
                    // 0-based slot 2 must be passed as 3.
                    ConfItemEquipment.EquipPosition eqPos = (ConfItemEquipment.EquipPosition)pos;
                    for (int i = 0, count = cells.Count; i < count; i++)
                    {
                        // The cast is a direct one, so every cell in the equipment page is
                        // expected to hold DataItemEquipment; any other item type would throw
                        // here.
                        DataItemEquipment equipment = (DataItemEquipment)cells[i].dataItem;
                        if (equipment.EquipmentConf.equip_position != eqPos) { continue; }

                        // EquipmentMan.Instance is called here rather than this, and with
                        // available set, items worn by any troop hero are skipped.
                        if (available && EquipmentMan.Instance.IsEquippedOnAnyHero(equipment.uuid)) { continue; }

                        // The comparison is strict, so an item equal in quality to the worn one
                        // does not count.
                        if (equipment.Quality > quality) { return true; }
                    }
                }
                return false;
        }

        /// <summary>
        /// pos is 0-based here. The checks run from highest priority down: empty slot with a free
        /// item gives Has; a better free item gives Change; otherwise refine, then star-up.
        /// Strengthen is never suggested.
        /// </summary>
        public ItemMan.SuggestType GetEquipmentSuggestType(int troopIndex, int pos)
        {
            int posIndex = GetPosIndex(troopIndex, pos);
            DataItemEquipment equipment = GetDataItemEquipmentOfPos(posIndex);
            if (equipment == null)
            {
                // 品质高于没有装备的位置 -> 装备
                if (HasMoreEquipmentInPos(pos + 1))
                {
                    return ItemMan.SuggestType.Has;
                }
            }
            else
            {
                // 品质高于所装备的位置 -> 装备
                if (HasHighQualityEquipmentInPos(pos + 1, equipment.Quality))
                {
                    return ItemMan.SuggestType.Change;
                }
                else
                {
                    // 可精炼 -> 精炼（优先）
                    if (CanEquipmentRefine(equipment))
                    {
                        return ItemMan.SuggestType.Refine;
                    }
                    else
                    {
                        // 升星 -> 升星
                        if (CanEquipmentLiftStar(equipment))
                        {
                            return ItemMan.SuggestType.StarUp;
                        }
                    }
                }
            }
            return ItemMan.SuggestType.None;
        }

        public bool HasMoreEquipmentInPos(int pos)
        {
            // Passing -1 makes the strict quality test true for any non-negative quality, so this
            // reports whether any unworn item exists for the 1-based position.
            return HasHighQualityEquipmentInEquipmentPos(pos, -1, available: true);
        }

        public bool HasHighQualityEquipmentInPos(int pos, int quality)
        {
            return HasHighQualityEquipmentInEquipmentPos(pos, quality, available: true);
        }

        public bool CanEquipmentStrengthen(DataItemEquipment equipment)
        {
            if (equipment == null) { return false; }

            // 是否未解锁
            bool unlocked = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_EQUIP_STRENGTHEN);
            if (!unlocked)
            {
                return false;
            }

            // The strengthen cap scales with role level. For example, a rate of 2 at role level 30
            // gives 60, so an item already at strengthen level 60 returns false.
            int maxStrengthenLv = Config.equipconst.max_strengthen_level_rate * Bean<RoleMan>.Instance.GetLevel();
            bool meetMaxLv = (maxStrengthenLv <= equipment.StrengthenLevel);
            if (meetMaxLv) { return false; }

            // The cost row is matched by the item's current strengthen level and its
            // qualification. Only the money count is compared against the role's money; a missing
            // row returns false.
            ConfEquipmentStrengthen.StrengthenCost cost = GetEquipmentStrengthenCost(equipment.StrengthenLevel, equipment.EquipmentConf.qualification);
            if (cost != null)
            {
                if(Bean<RoleMan>.Instance.Money >= cost.need_cost.cost_count) { return true; }
            }
            return false;
        }

        public bool CanEquipmentRefine(DataItemEquipment equipment)
        {
            if (equipment == null) { return false; }

            bool unlocked = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_EQUIP_REFINE);
            if (!unlocked)
            {
                return false;
            }

            if (equipment.ReachingMaxRefineLv) { return false; }

            ConfEquipmentRefine.RefineCost cost = GetEquipmentRefineCost(equipment);
            if (cost != null)
            {
                int refineStuffCount = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, cost.refine_once_cost.cost_id);
                // The stones still required equal refine_need_exp minus refine_count already
                // spent. For example, 10 - 4 = 6, so the main pack must hold at least 6 of the
                // refine_once_cost item.
                int needCount = cost.refine_need_exp - equipment.EquipmentExtra.refine_count;
                if (refineStuffCount >= needCount) { return true; }
            }

            return false;
        }

        public bool CanEquipmentLiftStar(DataItemEquipment equipment)
        {
            if (equipment == null) { return false; }

            bool unlocked = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_EQUIP_STAR_UP);
            if (!unlocked)
            {
                return false;
            }

            if (equipment.ReachingMaxStarCount) { return false; }

            // The cost is looked up for StarCount + 1, the next star. A null row or null cost
            // array means the next star cannot be lifted.
            ConfEquipmentStarLevelUp.StarLevelUpCost cost = GetEquipmentStarLiftingCost(equipment);
            if (cost != null && cost.need_cost != null)
            {
                bool nextStarJudge = true;
                // Every listed cost must be covered by the main pack, and the first shortfall
                // returns false. nextStarJudge never changes, so the method returns true once
                // every entry passes.
                for (int i = 0; i < cost.need_cost.Length; ++i)
                {
                    int countOfItem = Bean<ItemMan>.Instance.GetCount(BagType.MAIN_PACK, cost.need_cost[i].cost_id);
                    if (countOfItem < cost.need_cost[i].cost_count) { return false; }
                }
                return nextStarJudge;
            }
            return false;
        }

        public bool CanEquipmentAlchemy(DataItemEquipment equipment)
        {
            // Alchemy needs an item flagged CanAlchemy that has not reached MaxAlchemy; both flags
            // are read from the item.
            if (equipment == null || !equipment.CanAlchemy) { return false; }
            if (equipment.MaxAlchemy){ return false; }
            return true;
        }
		
		public ConfEquipmentStrengthen.StrengthenCost GetEquipmentStrengthenCost(int strengthenLv, int qualification)
		{
			// Returns the first cost entry in the level's row whose qualification matches. It
			// returns null when no row exists for that level or when no entry matches.
			ConfEquipmentStrengthen confNow = GetEquipmentStrengthenConf(strengthenLv);
            if (confNow != null)
			{
				for (int i = 0, n = confNow.strengthen_costs.Length; i < n; ++i)
				{
					ConfEquipmentStrengthen.StrengthenCost strengthenCost = confNow.strengthen_costs[i];
					if (strengthenCost.qualification == qualification) { return strengthenCost; }
				}
			}
			return null;
		}

        public ConfEquipmentRefine.RefineCost GetEquipmentRefineCost(DataItemEquipment equipment)
        {
            // The refine cost is keyed by the item's current refine level and qualification, so it
            // describes the next refine step.
            if(equipment != null)
                return GetEquipmentRefineCost(equipment.RefineLevel, equipment.EquipmentConf.qualification);
            return null;
        }

        public ConfEquipmentRefine.RefineCost GetEquipmentRefineCost(int refineLv, int qualification)
        {
            ConfEquipmentRefine confNow = GetEquipmentRefineConf(refineLv);

            if (confNow != null)
            {
                for (int i = 0, n = confNow.refine_costs.Length; i < n; ++i)
                {
                    ConfEquipmentRefine.RefineCost refineCost = confNow.refine_costs[i];
                    if (refineCost.qualification == qualification) { return refineCost; }
                }
            }

            return null;
        }

        /// <summary>
        /// Sums the costs of every star already gained, going from StarCount down to 1, and merges
        /// entries that share cost_type and cost_id. For example, star 1 costing A×3 plus star 2
        /// costing A×5 and B×1 gives A×8 and B×1. The returned TempList comes from Alloc, and null
        /// is returned for a null item.
        /// </summary>
        public static TempList<ConfCost> GetEquipmentStarLiftedUsedSumCosts(DataItemEquipment equipment)
        {
            if (equipment == null) { return null; }

            TempList<ConfCost> returnList = TempList<ConfCost>.Alloc();

            returnList.Clear();
            int currentStar = equipment.StarCount;
            while (currentStar > 0)
            {
                ConfEquipmentStarLevelUp.StarLevelUpCost starLevelCost = GetEquipmentStarLiftingCost(currentStar, equipment.EquipmentConf.equip_position, equipment.EquipmentConf.qualification);
                {
                    // A missing cost row for a star adds nothing, but the star counter still
                    // decreases, so the loop always ends.
                    for (int i = 0; starLevelCost != null && i < starLevelCost.need_cost.Length; ++i)
                    {
                        ConfCost sameCost = returnList.Find(o => (o.cost_type == starLevelCost.need_cost[i].cost_type) && (o.cost_id == starLevelCost.need_cost[i].cost_id));
                        if (sameCost != null)
                        {
                            var cost = sameCost;
                            // sameCost is always an entry this method added through
                            // GetCopyedConfCost, so the count is raised on that list entry and not
                            // on the config row it came from.
                            cost.cost_count += starLevelCost.need_cost[i].cost_count;
                        }
                        else
                        {
                            returnList.Add(ConfCost.GetCopyedConfCost(starLevelCost.need_cost[i]));
                            
                        }
                    }
                    currentStar -= 1;
                }
            }

            returnList.TrimExcess();
            return returnList;
        }

        public static ConfEquipmentStarLevelUp.StarLevelUpCost GetEquipmentStarLiftingCost(DataItemEquipment equipment)
        {
            if (equipment == null) { return null; }

            return GetEquipmentStarLiftingCost(equipment.StarCount + 1, equipment.EquipmentConf.equip_position, equipment.EquipmentConf.qualification);
        }

        public static ConfEquipmentStarLevelUp.StarLevelUpCost GetEquipmentStarLiftingCost(int starCount, ConfItemEquipment.EquipPosition pos, int qualification)
        {
            // Star config rows are keyed directly by the target star count. Within the row, the
            // match needs both qualification and equipment position.
            ConfEquipmentStarLevelUp confChoosed = Config.Get<ConfEquipmentStarLevelUp>(starCount);

            if (confChoosed != null)
            {
                for (int i = 0, n = confChoosed.strengthen_costs.Length; i < n; ++i)
                {
                    if (confChoosed.strengthen_costs[i].qualification == qualification &&
                        pos == confChoosed.strengthen_costs[i].equip_position )
                    {
                        return confChoosed.strengthen_costs[i];
                    }

                }
            }

            return null;
        }

        public ConfEquipmentRefine GetEquipmentRefineConf(int refineLv)
        {
            // Scans the whole refine table for the row whose refine_lv equals the level. The
            // result is null when no row matches or the element is not that type.
            var elem = Config.ReadFullDict<ConfEquipmentRefine>().GetElem(x => (x as ConfEquipmentRefine) != null && (x as ConfEquipmentRefine).refine_lv == refineLv);
            ConfEquipmentRefine resultConf = elem as ConfEquipmentRefine;
            return resultConf;
        }

        public ConfEquipmentStrengthen GetEquipmentStrengthenConf(int strengthenLv)
        {
            var elem = Config.ReadFullDict<ConfEquipmentStrengthen>().GetElem(x => (x as ConfEquipmentStrengthen) != null && (x as ConfEquipmentStrengthen).strengthen_lv == strengthenLv);
            ConfEquipmentStrengthen resultConf = elem as ConfEquipmentStrengthen;
            return resultConf;
        }

        /// <summary>
        /// Covers only the heroes in the troop, checking every slot of every troop position. Items
        /// sitting in the bag return false.
        /// </summary>
        public bool IsEquippedOnAnyHero(long uuid)
        {
            for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
            {
                if (IsEquippedOnHero(i, uuid)) return true;
            }
            return false;
        }

        /// <summary>
        /// Same as IsEquippedOnAnyHero but skips heroIndex, which is used when checking whether an
        /// item is taken by a different hero.
        /// </summary>
        public bool IsEquippedOnOtherHero(int heroIndex, long uuid)
        {
            for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
            {
                if (i == heroIndex) { continue; }
                if (IsEquippedOnHero(i, uuid)) return true;
            }
            return false;
        }

        public bool IsEquippedOnHero(int heroIndex, long uuid)
        {
            for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
            {
                int posIndex = GetPosIndex(heroIndex, i);
                if (IsEquippedOnPos(posIndex, uuid)) return true;
            }
            return false;
        }

        public bool IsEquippedOnHeroById(DataHero hero, int id)
        {
            // The hero is mapped to a troop index first; its slots are then compared by config id,
            // not by uuid.
            int troopIndex = Bean<HeroMan>.Instance.GetTroopHeroIndex(hero);
            for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
            {
                int posIndex = GetPosIndex(troopIndex, i);
                if (IsEquippedOnPosById(posIndex, id)) return true;
            }
            return false;
        }

        public long GetEquippedOnHeroById(DataHero hero, int id)
        {
            int troopIndex = Bean<HeroMan>.Instance.GetTroopHeroIndex(hero);
            for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
            {
                int posIndex = GetPosIndex(troopIndex, i);
                if (IsEquippedOnPosById(posIndex, id)) {
                    // IsEquippedOnPosById has just found a non-null item at this slot, so theData
                    // is not null here. The method returns 0 when no slot holds that id.
                    var theData = GetDataItemEquipment(data.equipments[posIndex]);
                    return theData.uuid;
                }
            }
            return 0;
        }

        public bool IsEquippedOnPos(int posIndex)
        {
            // A stored uuid of 0 is treated the same as a missing key, meaning the slot is empty.
            return data.equipments.ContainsKey(posIndex) && data.equipments[posIndex] != 0;
        }
        public bool IsEquippedOnPos(int posIndex, long uuid)
        {
            return data.equipments.ContainsKey(posIndex) && data.equipments[posIndex] == uuid;
        }

        public bool IsEquippedOnPosById(int posIndex, int id)
        {
            // The item is looked up in the equipment bag. A slot whose uuid is not found there
            // counts as not matching.
            if (data.equipments.ContainsKey(posIndex))
            {
                DataItemEquipment equipment = GetDataItemEquipment(data.equipments[posIndex]);
                if( equipment != null && equipment.id == id) return true;
            }
            return false;
        }

        /// <summary>
        /// Counts troop positions whose every slot holds an item of at least the given quality. One
        /// empty or weaker slot excludes that hero.
        /// </summary>
        public int CountOfTroopPosFullOfEquipsWithQuality(int quality)
        {
            int resultCount = 0;

            for (int heroIndex = 0; heroIndex < Config.heroconst.hero_count_per_troop; ++heroIndex)
            {
                bool match = true;
                for (int pos = 0; pos < Config.equipconst.equipment_count_per_hero_pos; ++pos)
                {
                    int posIndex = GetPosIndex(heroIndex, pos);
                    DataItemEquipment equip = GetDataItemEquipmentOfPos(posIndex);
                    if (equip == null || equip.Quality < quality)
                    {
                        match = false;
                        break;
                    }
                }
                if (match) { resultCount++; }
            }

            return resultCount;
        }

        /// <summary>
        /// Same rule as the quality count, applied to refine level with a lower bound of level.
        /// </summary>
        public int CountOfTroopPosFullOfEquipsWithRefineLevel(int level)
        {
            int resultCount = 0;

            for (int heroIndex = 0; heroIndex < Config.heroconst.hero_count_per_troop; ++heroIndex)
            {
                bool match = true;
                for (int pos = 0; pos < Config.equipconst.equipment_count_per_hero_pos; ++pos)
                {
                    int posIndex = GetPosIndex(heroIndex, pos);
                    DataItemEquipment equip = GetDataItemEquipmentOfPos(posIndex);
                    if (equip == null || equip.RefineLevel < level)
                    {
                        match = false;
                        break;
                    }
                }
                if (match) { resultCount++; }
            }
            return resultCount;
        }

        /// <summary>
        /// Same rule as the quality count, applied to strengthen level with a lower bound of level.
        /// </summary>
        public int CountOfTroopPosFullOfEquipsWithStrengthenLevel(int level)
        {
            int resultCount = 0;

            for (int heroIndex = 0; heroIndex < Config.heroconst.hero_count_per_troop; ++heroIndex)
            {
                bool match = true;
                for (int pos = 0; pos < Config.equipconst.equipment_count_per_hero_pos; ++pos)
                {
                    int posIndex = GetPosIndex(heroIndex, pos);
                    DataItemEquipment equip = GetDataItemEquipmentOfPos(posIndex);
                    if (equip == null || equip.StrengthenLevel < level)
                    {
                        match = false;
                        break;
                    }
                }
                if (match) { resultCount++; }
            }

            return resultCount;
        }

        public bool OwnedEquipmentWhichHasRefined()
        {
            // Iterates only the worn-slot map, so items lying in the bag are never examined.
            foreach (var item in data.equipments)
            {
                DataItemEquipment equip = GetDataItemEquipment(item.Value);
                if (equip != null && equip.RefineLevel > 0) { return true; }
            }
            return false;
        }

        public bool OwnedEquipmentWhichHasStaredUp()
        {
            foreach (var item in data.equipments)
            {
                DataItemEquipment equip = GetDataItemEquipment(item.Value);
                if (equip != null && equip.StarCount > 0) { return true; }
            }
            return false;
        }

        public bool OwnedEquipmentWhichHasAlchemized()
        {
            foreach (var item in data.equipments)
            {
                DataItemEquipment equip = GetDataItemEquipment(item.Value);
                if (equip != null && equip.AlchemyLevel > 0) { return true; }
            }
            return false;
        }

        public bool TroopEquipedEquipmentWhichCanAlchemized()
        {
            // Unlike the other troop scans here, the cache is requested with allow_null false, and
            // i is still passed to GetPosIndex as the troop index.
            List<DataHero> heroArray = Bean<HeroMan>.Instance.GetTroopCache(allow_null: false);
            int numOfArray = heroArray.Count;

            for (int i = 0; i < numOfArray; ++i)
            {
                DataHero hero = heroArray[i];
                if (hero == null) { continue; }

                for (int j = 0; j < Config.equipconst.equipment_count_per_hero_pos; ++j)
                {
                    int posIndex = GetPosIndex(i, j);
                    DataItemEquipment equipment = GetDataItemEquipmentOfPos(posIndex);
                    
                    if (equipment != null && equipment.CanAlchemy)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public int CountOfTroopPosWhichEquipIconEmpty(int equipPos)
        {
            int resultCount = 0;
            for (int heroIndex = 0; heroIndex < Config.heroconst.hero_count_per_troop; ++heroIndex)
            {
                // equipPos is 0-based. A value outside 0 to the slot count - 1 adds nothing for
                // any hero, so the result is 0.
                if (equipPos > -1 && equipPos < Config.equipconst.equipment_count_per_hero_pos)
                {
                    int posIndex = GetPosIndex(heroIndex, equipPos);
                    DataItemEquipment equip = GetDataItemEquipmentOfPos(posIndex);
                    if (equip == null) { resultCount++; }
                }
            }
            return resultCount;
        }

        public int CountOfTroopPosWhichEquipIconNotEmpty(int equipPos)
        {
            int resultCount = 0;
            for (int heroIndex = 0; heroIndex < Config.heroconst.hero_count_per_troop; ++heroIndex)
            {
                if (equipPos > -1 && equipPos < Config.equipconst.equipment_count_per_hero_pos)
                {
                    int posIndex = GetPosIndex(heroIndex, equipPos);
                    DataItemEquipment equip = GetDataItemEquipmentOfPos(posIndex);
                    if (equip != null) { resultCount++; }
                }
            }
            return resultCount;
        }

        public DataItemEquipment GetDataItemEquipmentByPositionIndex(int heroIndex, int positionIndex)
        {
            // The singleton instance is used for both calls, not this, so the result is the same
            // as GetDataItemEquipmentOfPos on the singleton.
            int posIndex = Bean<EquipmentMan>.Instance.GetPosIndex(heroIndex, positionIndex);
            return Bean<EquipmentMan>.Instance.GetDataItemEquipmentOfPos(posIndex);
        }

        public DataItemEquipment GetDataItemEquipment(long uuid)
        {
            return Bean<ItemMan>.Instance.GetItem(BagType.EQUIPMENT_PACK, uuid) as DataItemEquipment;
        }

        public DataItemEquipment GetDataItemEquipmentOfPos(int posIndex)
        {
            long uuid = 0;
            // A missing key leaves uuid 0, which is still passed to the bag lookup. The "as" cast
            // turns any non-equipment result into null.
            if (data.equipments.ContainsKey(posIndex)) uuid = data.equipments[posIndex];

            return Bean<ItemMan>.Instance.GetItem(BagType.EQUIPMENT_PACK, uuid) as DataItemEquipment;
        }

        public long GetEquipmentOfPos(int posIndex)
        {
            // This is the only lookup that tolerates a null run-data or map. It returns 0 in those
            // cases and for an empty slot.
            if (data != null && data.equipments != null && data.equipments.ContainsKey(posIndex)) return data.equipments[posIndex];
            return 0L;
        }

        /// <summary>
        /// Gets all Heroes equipped equipments uuid infomation.
        /// </summary>
        /// <returns>The hero equipped equipments.</returns>
        /// <param name="heroIndex">Hero index.</param>
        public List<long> GetHeroEquippedEquipments(int heroIndex)
        {
            // The list always holds exactly one entry per slot, in slot order, with 0 marking an
            // empty slot.
            List<long> resultEquipList = new List<long>();
            for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
            {
                int posIndex = GetPosIndex(heroIndex, i);
                resultEquipList.Add(GetEquipmentOfPos(posIndex));
            }

            return resultEquipList;
        }

        public int GetEquippedHeroTroopIndex(long uuid)
        {
            var dictionary = data.equipments;
            foreach (var item in dictionary)
            {
                if (item.Value == uuid)
                    return (item.Key-1) / Config.equipconst.equipment_count_per_hero_pos;
            }
            return -1;
        }
        
        /// <summary>
        /// Succeeds only when the uuid exists in the equipment bag and is worn. On failure,
        /// posIndex stays 0.
        /// </summary>
        public bool GetPosIndex(long uuid, out int posIndex)
        {
            posIndex = 0;
            DataItemEquipment dataEquip = GetDataItemEquipment(uuid);
            if (dataEquip != null)
            {
                var dictionary = data.equipments;
                foreach (var item in dictionary)
                {
                    if (item.Value == dataEquip.uuid)
                    {
                        posIndex = item.Key;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines the troop index and equipment index of the specified heroUUid.
        /// </summary>
        /// <returns><c>true</c> if got indexs from uuid<c>false</c> otherwise.</returns>
        /// <param name="uuid">equipment Uuid.</param>
        /// <param name="troopIndex">Troop index.</param>
        /// <param name="equipmentIndex">Equipment index.</param>
        public bool GetTroopAndSlotIndex(long uuid, out int troopIndex, out int equipmentIndex)
        {
            troopIndex = 0;
            equipmentIndex = -1;
			    int posIndex = 0;    
			    // Resolves the uuid to its slot key and then splits the key into troop and slot
			    // indexes. It returns false if either step fails.
			    return GetPosIndex(uuid, out posIndex) && GetTroopAndSlotIndex(posIndex, out troopIndex, out equipmentIndex);
        }

        public bool GetTroopAndSlotIndex(int posIndex, out int troopIndex, out int equipmentIndex)
        {
            troopIndex = -1;
            equipmentIndex = -1;
            // Slot keys start at 1, so one is subtracted. With 6 slots per hero, key 8 becomes 7,
            // giving troop 7 / 6 = 1 and slot 7 - 6 = 1.
            posIndex -= 1; //0 >= posIndex.
            int heroCount = Config.heroconst.hero_count_per_troop;
            int equipCount = Config.equipconst.equipment_count_per_hero_pos;
            troopIndex = posIndex / equipCount;
            if (troopIndex < 0 || troopIndex >= heroCount)
            {
                return false;
            }
            equipmentIndex = posIndex - (troopIndex * equipCount);
            // This check catches key 0. Key 0 becomes -1, integer division truncates -1 / 6 to
            // troop 0, and the slot index becomes -1, so false is returned.
            if (equipmentIndex < 0 || equipmentIndex >= equipCount)
            {
                return false;
            }
            return true;
        }

        public int GetPosIndex(int heroIndex, int equipmentIndex)
        {
            // Slot keys are 1-based and grouped per hero. With 6 slots per hero, hero 2 slot 3
            // gives 2 * 6 + 3 + 1 = 16.
            return (heroIndex * Config.equipconst.equipment_count_per_hero_pos + equipmentIndex) + 1;
        }

        public static int GetEquipmentIndex(DataItemEquipment equipment)
        {
            // A null item returns 0, the same value as position 1, so callers cannot tell the two
            // apart from the result alone.
            if (equipment == null) { return 0; }
            //HINT: '-1' is for ConfItemEquipment.EquipPosition 1-6 as index 0-5, pls refer to unity3d document for <Equipslot1>-<Equipslot6>.
            return (int)equipment.EquipmentConf.equip_position - 1;
        }

        public ConfEquipmentRefineResonance GetEquipmentRefineResonanceConf(int refineLv)
        {
            // Scans from the end of the table and returns the first row whose refine_lv is at or
            // below the level. For example, with thresholds 0, 10 and 20 in ascending order, level
            // 15 gets the row for 10; a level below every threshold returns null.
            for (int i = Config.equipmentrefineresonances.Length-1; i > -1; --i)
            {
                ConfEquipmentRefineResonance conf = Config.equipmentrefineresonances[i];
                if (refineLv >= conf.refine_lv) return conf;
            }
            return null;
        }

        public ConfEquipmentStrengthenResonance GetEquipmentResonanceConf(int strengthenLv)
        {
            for (int i = Config.equipmentstrengthenresonances.Length - 1; i > -1; --i)
            {
                ConfEquipmentStrengthenResonance conf = Config.equipmentstrengthenresonances[i];
                if (strengthenLv >= conf.strengthen_lv) return conf;
            }
            return null;
        }

        public ConfEquipmentStrengthenResonance GetEquipmentResonanceConfWithResonanceLv(int resonanceLv)
        {
            // 共鸣等级越界
            if (resonanceLv > Config.equipmentstrengthenresonances.Length) { return null; }

            for (int i = Config.equipmentstrengthenresonances.Length - 1; i > -1; --i)
            {
                ConfEquipmentStrengthenResonance conf = Config.equipmentstrengthenresonances[i];
                if (resonanceLv >= conf.resonance_lv) return conf;
            }
            return null;
        }

        public ConfEquipmentRefineResonance GetEquipmentResonanceConfWithRefineResonanceLv(int resonanceLv)
        {
            // 共鸣等级越界
            if (resonanceLv > Config.equipmentrefineresonances.Length) { return null; }

            for (int i = Config.equipmentrefineresonances.Length - 1; i > -1; --i)
            {
                ConfEquipmentRefineResonance conf = Config.equipmentrefineresonances[i];
                if (resonanceLv >= conf.resonance_lv) return conf;
            }
            return null;
        }

        public bool CanEquipmentResonanceOpen(int heroIndex)
        {
            for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
            {
                int posIndex = GetPosIndex(heroIndex, i);
                long equipment = GetEquipmentOfPos(posIndex);
                if (equipment == 0) return false;
            }
            return true;
        }

        /// <summary>
        /// A hero's resonance level is the lowest tier across all slots. An empty slot, or a
        /// strengthen level below every threshold, makes the result 0.
        /// </summary>
        public int GetEquipmentResonanceLv(int heroIndex)
        {
            int lv = 0;
            for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
            {
                int posIndex = GetPosIndex(heroIndex, i);
                DataItemEquipment equipment = GetDataItemEquipmentOfPos(posIndex);
                if (equipment == null) return 0;
                ConfEquipmentStrengthenResonance conf = GetEquipmentResonanceConf(equipment.StrengthenLevel);
                if (conf == null) return 0;
                // The first slot seeds the minimum, and later slots can only lower it. For
                // example, tiers 3, 2 and 4 give 2.
                if (i == 0)
                {
                    lv = conf.resonance_lv;
                    continue;
                }
                lv = (conf.resonance_lv < lv) ? conf.resonance_lv : lv;
            }
            return lv;
        }

        /// <summary>
        /// Same minimum-of-tiers rule as the per-hero overload, taking strengthen levels from the
        /// array. An empty array returns 0.
        /// </summary>
        public int GetEquipmentResonanceLv(int[] strengthenLvs)
        {
            int lv = 0;
            for (int i = 0; i < strengthenLvs.Length; ++i)
            {
                int strengthenLv = strengthenLvs[i];
                ConfEquipmentStrengthenResonance conf = GetEquipmentResonanceConf(strengthenLv);
                if (conf == null)
                {
                    lv = 0;
                    break;
                }
                if (i == 0)
                {
                    lv = conf.resonance_lv;
                    continue;
                }
                lv = (conf.resonance_lv < lv) ? conf.resonance_lv : lv;
            }
            return lv;
        }

        /// <summary>
        /// Applies the minimum-of-tiers rule to refine levels. Any level below every refine
        /// threshold makes the whole result 0.
        /// </summary>
        public int GetEquipmentRefineResonanceLv(int[] refineLvs)
        {
            int lv = 0;
            for (int i = 0; i < refineLvs.Length; ++i)
            {
                int refineLv = refineLvs[i];
                ConfEquipmentRefineResonance conf = GetEquipmentRefineResonanceConf(refineLv);
                if (conf == null)
                {
                    lv = 0;
                    break;
                }
                if (i == 0)
                {
                    lv = conf.resonance_lv;
                    continue;
                }
                lv = (conf.resonance_lv < lv) ? conf.resonance_lv : lv;
            }
            return lv;
        }

        public bool IsEquipmentBagFull()
        {
            int capacity = 0;

            // The capacity is taken from the client_warn_count of the first equipment-pocket entry
            // in the bag settings.
            ConfBagConst recConf = Config.bagconst;
            for (int i = 0; i < recConf.bag_settings.Length; ++i)
            {
                if (recConf.bag_settings[i].pocket_type == ConfBagConst.PocketType.ITEM_EQUIPMENT_POCKET)
                {
                    capacity = recConf.bag_settings[i].client_warn_count;
                    break;
                }
            }

            if (capacity > 0)
            {
                List<DataBagSlot> equipments = Bean<ItemMan>.Instance.GetPageCells(BagType.EQUIPMENT_PACK, ConfItem.Type.ITEM_TYPE_EQUIPMENT);
                return equipments.Count >= capacity;
            }

            // When no equipment-pocket entry exists or its count is 0 or less, the bag is reported
            // as full.
            return true;
        }

        /// <summary>
        /// Returns the slot key for a worn uuid, or 0. Keys start at 1, so 0 never names a real
        /// slot.
        /// </summary>
        public int GetEquippedEquipmentPos(long uuid)
        {
            var dictionary = data.equipments;
            foreach (var item in dictionary)
            {
                if (item.Value == uuid) return item.Key;
            }
            return 0;
        }

        public void CommitPutOnEquipment(long uuid, int pos)
        {
            //当uuid已经存在于某位置时，先下载；
            int historyPos = GetEquippedEquipmentPos(uuid);
            // When the item is already worn, a put-off task for its current slot is committed
            // before the put-on task. Both are sent through SyncCommit, and the local map changes
            // only in their reply handlers.
            if (historyPos != 0)
            {
                CommitPutOffEquipment(uuid, GetEquippedEquipmentPos(uuid));
            }

            // Items missing from the equipment bag are silently ignored, and no task is sent.
            DataItemEquipment dataEquip = GetDataItemEquipment(uuid);
            if (dataEquip == null) { return; }

            TaskEquipmentPutOn task = new TaskEquipmentPutOn(dataEquip.uuid, pos);
            task.OnFinish(OnEquipmentPutOnRe);
            net.SyncCommit(task);
        }

        public void CommitPutOffEquipment(long uuid, int pos)
        {
            DataItemEquipment dataEquip = GetDataItemEquipment(uuid);
            if (dataEquip == null) { return; }

            TaskEquipmentPutOff task = new TaskEquipmentPutOff(dataEquip.uuid, pos);
            task.OnFinish(OnEquipmentPutOffRe);
            net.SyncCommit(task);
        }

        /// <summary>
        /// Matches an item that no troop hero wears and that no item in the whole equipment bag
        /// outranks by qualification. The comparison spans every position and includes worn items,
        /// and the cells are cast directly.
        /// </summary>
        private static bool PredicateGetHigherQualicationUnequipmented(DataItemEquipment equip)
        {
            if (equip == null) { return false; }

            if (Bean<EquipmentMan>.Instance.IsEquippedOnAnyHero(equip.uuid)) { return false; }

            using (var cells = Bean<ItemMan>.Instance.GetPageCells(BagType.EQUIPMENT_PACK))
            {
                for (int i = 0, count = cells.Count; i < count; i++)
                {
                    DataItemEquipment eqp = (DataItemEquipment)cells[i].dataItem;
                    if (eqp.EquipmentConf.qualification > equip.EquipmentConf.qualification) { return false; }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns every equipment-bag item for which the condition holds, in bag order. Cells that
        /// are not equipment are skipped by the "as" cast.
        /// </summary>
        public List<DataItemEquipment> GetEquipmentByContition(System.Predicate<DataItemEquipment> condition)
        {
            List<DataItemEquipment> returnEquipLT = new List<DataItemEquipment>();
            using (var cells = Bean<ItemMan>.Instance.GetPageCells(BagType.EQUIPMENT_PACK))
            {
                for (int i = 0, count = cells.Count; i < count; i++)
                {
                    DataItemEquipment eqp = (cells[i].dataItem as DataItemEquipment);
                    if (eqp != null && condition(eqp))
                    {
                        returnEquipLT.Add(eqp);
                    }
                }
            }
            return returnEquipLT;
        }

        public List<DataItemEquipment> GetHigherQualicationUnequipmentedEquipments()
        {
            return GetEquipmentByContition(PredicateGetHigherQualicationUnequipmented);
        }
        private DataItemEquipment GetFreeHighestQualityEquipment(int posIndex)
        {
            DataItemEquipment highestEquip = null;

            using (var cells = Bean<ItemMan>.Instance.GetPageCells(BagType.EQUIPMENT_PACK))
            {
                // The slot key is reduced to a 1-based equipment position. With 6 slots per hero,
                // key 8 gives (7 % 6) + 1 = 2.
                ConfItemEquipment.EquipPosition eqPos = (ConfItemEquipment.EquipPosition)((posIndex - 1) % Config.equipconst.equipment_count_per_hero_pos + 1);
                for (int i = 0, count = cells.Count; i < count; i++)
                {
                    DataItemEquipment equipment = (DataItemEquipment)cells[i].dataItem;
                    if (equipment.EquipmentConf.equip_position != eqPos) { continue; }

                    if (EquipmentMan.Instance.IsEquippedOnAnyHero(equipment.uuid)) { continue; }

                    // Only unworn items for this position are considered. A higher qualification
                    // wins outright, a lower one is skipped, and equal qualifications fall through
                    // to the score comparison.
                    if (highestEquip == null)
                    { highestEquip = equipment; continue; }

                    else if (highestEquip.EquipmentConf.qualification < equipment.EquipmentConf.qualification)
                    { highestEquip = equipment; continue; }

                    else if (highestEquip.EquipmentConf.qualification > equipment.EquipmentConf.qualification)
                    { continue; }

                    int HighestEquipMenuScore = WearablesGradingMan.Instance.CalcEquipmentScore(highestEquip);
                    int equipmentMenuScore = WearablesGradingMan.Instance.CalcEquipmentScore(equipment);
                    // Ties are broken by WearablesGradingMan's score. When the scores are also
                    // equal, the item found first is kept.
                    if(equipmentMenuScore > HighestEquipMenuScore)
                    { highestEquip = equipment; }
                }
            }

            return highestEquip;
        }

        /// <summary>
        /// Returns one uuid per slot of the hero, in slot order, with 0 where no unworn item fits.
        /// Items already worn by any troop hero, including this one, are excluded.
        /// </summary>
        public IEnumerable<long> GetOneKeyPutOnEquipments(int heroIndex)
        {
            List<long> returnList = new List<long>();
            for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
            {
                int posIndex = GetPosIndex(heroIndex, i);
                long putOnUUid = 0;
                DataItemEquipment highestQulity = GetFreeHighestQualityEquipment(posIndex);
                if (highestQulity != null)
                    putOnUUid = highestQulity.uuid;
                returnList.Add(putOnUUid);
            }
            return returnList;
        }


        public TempDictionary<int, int> GetEquipmentSuitCountDict(int heroIndex)
        {
            return GetEquipmentSuitCountDict(SelfTroopDataProvider.Default, heroIndex);
        }

        public TempDictionary<int, int> GetEquipmentSuitCountDict(TroopDataProvider provider, int heroIndex)
        {
            // The dictionary comes from Alloc and is returned even when empty, for example when
            // provider is null. It maps suit_id to the number of slots holding pieces of that
            // suit.
            TempDictionary<int, int> suitIdToCountDict = TempDictionary<int, int>.Alloc(Int32EqualityComparer.Instance);

            if (provider == null) { return suitIdToCountDict; }

            for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
            {
                DataItemEquipment equip = provider.FindEquipmentAt(heroIndex, i);
                if (equip == null) { continue; }

                ConfItemEquipment equipConf = equip.EquipmentConf;
                if (equipConf == null) { continue; }

                int suitId = equipConf.suit_id;
                // Every item is counted under its suit_id, including items whose suit_id has no
                // suit row.
                if (!suitIdToCountDict.ContainsKey(suitId))
                    suitIdToCountDict[suitId] = 1;
                else
                    suitIdToCountDict[suitId] += 1;
            }

            return suitIdToCountDict;
        }

        /// <summary>
        /// Commits the equipment compose.
        /// </summary>
        /// <param name="fragmentId">Fragment identifier.</param>
        public void CommitEquipmentCompose(int fragmentId)
        {
            // Composing is requested by the target equipment id that the fragment config names. An
            // unknown fragment id sends nothing.
            ConfItemEquipmentFragment confFragment = Config.Get<ConfItemEquipmentFragment>(fragmentId);
            if (confFragment == null) { return; }

            TaskEquipmentCompose task = new TaskEquipmentCompose(confFragment.target_equipment_id);
            task.OnFinish(OnEquipmentComposeRe);
            net.SyncCommit(task);
        }

        public void CommitEquipmentStengthen(long uuid, TaskEquipmentStrengthen.StrengthenType type)
        {
            DataItemEquipment dataEquip = GetDataItemEquipment(uuid);
            if (dataEquip == null) { return; }

            // The bag uuid is used after confirming that the item exists locally; an unknown uuid
            // sends nothing.
            TaskEquipmentStrengthen task = new TaskEquipmentStrengthen(dataEquip.uuid, type);
            task.OnFinish(OnEquipmentStrengthenRe);
            net.SyncCommit(task);
        }

        public void CommitEquipmentQuickStengthen(System.Collections.Generic.List<long> uuids)
        {
            TaskEquipmentQuickStrengthen task = new TaskEquipmentQuickStrengthen(uuids);
            task.OnFinish(OnEquipmentQuickStrengthenRe);
            net.SyncCommit(task);
        }

        public void CommitEquipmentRefine(long uuid, int longPressCount)
        {
            DataItemEquipment dataEquip = GetDataItemEquipment(uuid);
            if (dataEquip == null) { return; }

            // longPressCount is passed to the server unchanged, and the wait flag is raised before
            // the commit.
            TaskEquipmentQuickRefine task = new TaskEquipmentQuickRefine(uuid, longPressCount);

            EquipmentMan.Instance.WaitForServerEquipmentQuickRefineRe = true;

            task.OnFinish(OnEquipmentQuickRefineRe);
            net.SyncCommit(task);
        }

        public void CommitEquipmentStarLift(long uuid)
        {
            TaskEquipmentStarLift task = new TaskEquipmentStarLift(uuid);
            task.OnFinish(OnEquipmentStarLiftRe);
            net.SyncCommit(task);
        }

        private void OnEquipmentStarLiftRe(NetworkTask t)
        {
            TaskEquipmentStarLift task = (t as TaskEquipmentStarLift);
            if (task != null && task.IsAccpeted)
            {
                TaskEquipmentStarLift.Result result = (TaskEquipmentStarLift.Result)task.GetResult();

                // Costs are applied to the bags first. The lifted item is then added to the
                // equipment page if it is missing, or only its StarCount is updated if it is
                // present.
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.result);
                var everymap = Bean<ItemMan>.Instance.GetPackageItems(BagType.EQUIPMENT_PACK);
                if (everymap.ContainsKey(result.uuid) == false)
                    everymap.Add(result.uuid, result.dataEquip);
                else
                {
                    DataItemEquipment existing = everymap[result.uuid] as DataItemEquipment;
                    if (existing != null)
                        existing.StarCount = result.dataEquip.StarCount;
                }
                int troopIndex = 0;
                int slotIndex = 0;
                // Attribute messages are posted only when the item is worn by a troop hero. A star
                // change affects basic, strengthen, refine and alchemy attributes as well as the
                // wearables skill factors.
                if (GetTroopAndSlotIndex(result.uuid, out troopIndex, out slotIndex))
                {
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentBasicAttributeMessage.New(troopIndex, slotIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentStrengthenAttributeMessage.New(troopIndex, slotIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentRefineAttributeMessage.New(troopIndex, slotIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentAlchemyAttributeMessage.New(troopIndex, slotIndex));

                    Bean<FightPowerMan>.Instance.PostWearablesSkillAttributeFactors(troopIndex);

                }

                Bean<TaskMan>.Instance.OnEquipStarUp();
                if (OnEquipmentStarLift != null)
                {
                    OnEquipmentStarLift();
                }
            }
        }

        private void OnEquipmentQuickRefineRe(NetworkTask t)
        {
            TaskEquipmentQuickRefine task = (t as TaskEquipmentQuickRefine);
            if (task != null && task.IsAccpeted)
            {
                TaskEquipmentQuickRefine.Result result = (TaskEquipmentQuickRefine.Result)task.GetResult();
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.result);
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_EQUIP_REFINE, 0, result.count);
                Bean<TaskMan>.Instance.OnEquipRefine();
                bool signalRefreshAttr = false;
                DataItemEquipment equip = GetDataItemEquipment(result.uuid);
                if (equip != null)
                {
                    // Whether the level changed is computed before the local refine fields are
                    // overwritten. Reversing the order would always give false.
                    signalRefreshAttr = equip.RefineLevel != result.equipment.refine_level;
                    equip.EquipmentExtra.refine_level = result.equipment.refine_level;
                    equip.EquipmentExtra.refine_exp = result.equipment.refine_exp;
                    equip.EquipmentExtra.refine_count = result.equipment.refine_count;
                    equip.EquipmentExtra.sum_refine_stone_cost = result.equipment.sum_refine_stone_cost;
                }

                int troopIndex = 0;
                int slotIndex = 0;
                if (GetTroopAndSlotIndex(result.uuid, out troopIndex, out slotIndex))
                {
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentRefineAttributeMessage.New(troopIndex, slotIndex));
                    // Refine changes a single slot, so only that slot's refine attributes and the
                    // hero's resonance are recalculated.
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentResonanceAttributeMessage.New(troopIndex));
                }

                if (this.OnEquipmentRefine != null)
                {
                    this.OnEquipmentRefine();
                }
                // 如果影响属性则尝试发送事件由上层截断发送逻辑
                if (signalRefreshAttr && OnEquipmentRefineSuccess != null)
                {
                    // OnEquipmentRefine fires on every accepted reply, while
                    // OnEquipmentRefineSuccess fires only when the refine level actually changed,
                    // and only after the attribute messages were posted.
                    OnEquipmentRefineSuccess(result.uuid, result.equipment.refine_level);
                }
            }
            else
            {
                if(OnEquipmentQuickRefineFail != null)
                {
                    OnEquipmentQuickRefineFail();
                }
            }
        }

        private void OnEquipmentPutOnRe(NetworkTask t)
        {
            TaskEquipmentPutOn task = (t as TaskEquipmentPutOn);
            if (task != null && task.IsAccpeted)
            {
                TaskEquipmentPutOn.Result result = (TaskEquipmentPutOn.Result)task.GetResult();

                // result.pos is a 1-based slot key. Writing it replaces whatever uuid was there
                // before.
                data.equipments[result.pos] = result.uuid;

                int troopIndex = 0;
                int slotIndex = 0;

                // Troop and slot are derived from the position, not the uuid, so this works even
                // before the item is looked up. A put-on also changes hero-wide suit, resonance
                // and relation attributes.
                if (GetTroopAndSlotIndex(result.pos, out troopIndex, out slotIndex))
                {
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentBasicAttributeMessage.New(troopIndex, slotIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentStrengthenAttributeMessage.New(troopIndex, slotIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentRefineAttributeMessage.New(troopIndex, slotIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentAlchemyAttributeMessage.New(troopIndex, slotIndex));

                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentResonanceAttributeMessage.New(troopIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentSuitAttributeMessage.New(troopIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentRelationsAttributeMessage.New(troopIndex));
                
                    Bean<FightPowerMan>.Instance.PostWearablesSkillAttributeFactors(troopIndex);
                }

                Bean<TaskMan>.Instance.OnEquipOnOff();
                if (OnEquipmentPutOn != null) { this.OnEquipmentPutOn(); }
            }
        }

        void IEquipmentModifier.PutOnEquipment(long uuid, int pos)
        {
            // Writes the slot map only. Attribute refresh and events wait for
            // TriggerOnEquipmentPutOnEvent.
            data.equipments[pos] = uuid;
        }


        void IEquipmentModifier.TriggerOnEquipmentPutOnEvent(int troopIndex)
        {
            Bean<FightPowerMan>.Instance.RefreshEqupmentsAt(troopIndex);

            Bean<TaskMan>.Instance.OnEquipOnOff();
            if (OnEquipmentPutOn != null) { this.OnEquipmentPutOn(); }
        }

        private void OnEquipmentPutOffRe(NetworkTask t)
        {
            TaskEquipmentPutOff task = (t as TaskEquipmentPutOff);
            if (task != null && task.IsAccpeted)
            {
                TaskEquipmentPutOff.Result result = (TaskEquipmentPutOff.Result)task.GetResult();

                // Removing the key marks the slot as empty. The same messages as a put-on are
                // posted, because slot and hero-wide attributes both lose the item.
                data.equipments.Remove(result.pos);

                int troopIndex = 0;
                int slotIndex = 0;
                if (GetTroopAndSlotIndex(result.pos, out troopIndex, out slotIndex))
                {
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentBasicAttributeMessage.New(troopIndex, slotIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentStrengthenAttributeMessage.New(troopIndex, slotIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentRefineAttributeMessage.New(troopIndex, slotIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentAlchemyAttributeMessage.New(troopIndex, slotIndex));

                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentResonanceAttributeMessage.New(troopIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentSuitAttributeMessage.New(troopIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentRelationsAttributeMessage.New(troopIndex));
                    
                    Bean<FightPowerMan>.Instance.PostWearablesSkillAttributeFactors(troopIndex);
                }

                Bean<TaskMan>.Instance.OnEquipOnOff();
                if (OnEquipmentPutOff != null) { this.OnEquipmentPutOff(); }
            }
        }

        void IEquipmentModifier.PutOffEquipment(int pos)
        {
            // Only the map entry is removed; TriggerOnEquipmentPutOffEvent refreshes attributes
            // and raises OnEquipmentPutOff.
            data.equipments.Remove(pos);
        }


        void IEquipmentModifier.TriggerOnEquipmentPutOffEvent(int troopIndex)
        {
            Bean<FightPowerMan>.Instance.RefreshEqupmentsAt(troopIndex);

            Bean<TaskMan>.Instance.OnEquipOnOff();
            if (OnEquipmentPutOff != null) { this.OnEquipmentPutOff(); }
        }

        private void OnEquipmentPutOnBatchRe(NetworkTask t)
        {
            TaskEquipmentPutOnBatch task = (t as TaskEquipmentPutOnBatch);
            if (task != null && task.IsAccpeted)
            {
                TaskEquipmentPutOnBatch.Result result = (TaskEquipmentPutOnBatch.Result)task.GetResult();

                List<DataHero> heroArray = Bean <HeroMan>.Instance.GetTroopCache(allow_null: true);
                //how many slots
                int numOfArray = heroArray.Count;

                for (int i = 0; i < numOfArray; ++i)
                {
                    DataHero hero = heroArray[i];
                    if (hero == null) { continue; }

                    // The hero is found by uuid among the troop positions, and its position
                    // becomes the base for the slot keys. Heroes outside the troop are not
                    // updated.
                    if (hero.uuid == result.heroUuid)
                    {
                        int heroIndex = i;
                        for (int j = 0; j < Config.equipconst.equipment_count_per_hero_pos; ++j)
                        {
                            int posIndex = GetPosIndex(heroIndex, j);
                            // equipmentUuids is read by slot index, so it needs one entry per
                            // slot. A 0 is stored as-is, which the slot checks treat as empty.
                            long uuid = result.equipmentUuids[j];

                            data.equipments[posIndex] = uuid;
                        }
                        break;
                    }
                }

                if (OnEquipmentPutOnBatch != null) { this.OnEquipmentPutOnBatch(); }
            }
        }

        private void OnEquipmentComposeRe(NetworkTask t)
        {
            TaskEquipmentCompose task = (t as TaskEquipmentCompose);
            if (task != null && task.IsAccpeted)
            {
                // Bag and money changes are applied between StartTrack and StopTrack, and
                // OnEquipmentComposed fires inside that span.
                Bean<TrackerMan>.Instance.StartTrack();

                TaskEquipmentCompose.Result result = (TaskEquipmentCompose.Result)task.GetResult();

                // The server's cost fields are passed to AddMoney unchanged, so whatever sign the
                // server sends decides the direction of the change.
                Bean<RoleMan>.Instance.AddMoney(MoneyType.MONEY, result.cost_money);
                Bean<RoleMan>.Instance.AddMoney(MoneyType.CASH, result.cost_cash);
                Bean<ItemMan>.Instance.ProcessBagChanges(result.bagChanges);

                if (OnEquipmentComposed != null) { OnEquipmentComposed(); }

                Bean<TrackerMan>.Instance.StopTrack();
                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);
            }
        }

        private void OnEquipmentStrengthenRe(NetworkTask t)
        {
            TaskEquipmentStrengthen task = (t as TaskEquipmentStrengthen);
            if (task != null && task.IsAccpeted)
            {
                TaskEquipmentStrengthen.Result result = (TaskEquipmentStrengthen.Result)task.GetResult();

                Bean<RoleMan>.Instance.AddMoney(MoneyType.MONEY, result.cost_money);
                Bean<RoleMan>.Instance.AddMoney(MoneyType.CASH, result.cost_cash);
                Bean<ItemMan>.Instance.ProcessBagChanges(result.bags);
                // Task progress advances by the number of critical_counts entries, one for each
                // strengthen step in the reply.
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_EQUIP_STRENGTHEN, 0, result.critical_counts.Count);
                Bean<TaskMan>.Instance.OnEquipStrengthen();

                bool signalRefreshAttr = false;
                int oldLv = 0;
                int newLv = 0;
                DataItemEquipment equip = GetDataItemEquipment(result.uuid);
                if (equip != null)
                {
                    // The old level is read before it is overwritten, so oldLv versus newLv tells
                    // whether the success event should fire and with which levels.
                    oldLv = equip.StrengthenLevel;
                    newLv = result.strengthen_level;
                    signalRefreshAttr = oldLv != newLv;
                    equip.EquipmentExtra.strengthen_level = result.strengthen_level;
                    // The running money and cash totals on the item grow by this reply's cost,
                    // keeping a record of everything spent on it.
                    equip.EquipmentExtra.sum_money += result.cost_money;
                    equip.EquipmentExtra.sum_cash += result.cost_cash;
                }

                int troopIndex = 0;
                int slotIndex = 0;
                if (GetTroopAndSlotIndex(result.uuid, out troopIndex, out slotIndex))
                {
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentStrengthenAttributeMessage.New(troopIndex, slotIndex));
                    Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentResonanceAttributeMessage.New(troopIndex));
                }

                if (OnEquipmentStrengthen != null)
                {
                    OnEquipmentStrengthen();
                }

                // 如果影响属性则尝试发送事件由上层截断发送逻辑
                if (signalRefreshAttr && OnEquipmentStrengthenSuccess != null)
                {
                    OnEquipmentStrengthenSuccess(result, oldLv, newLv);
                }
            }
        }

        private void OnEquipmentQuickStrengthenRe(NetworkTask t)
        {
            TaskEquipmentQuickStrengthen task = (t as TaskEquipmentQuickStrengthen);
            if (task != null && task.IsAccpeted)
            {
                TaskEquipmentQuickStrengthen.Result result = (TaskEquipmentQuickStrengthen.Result)task.GetResult();

                int critical = 0;
                int superCritical = 0;
                int totalCount = 0;
                long totalCost = 0;

                int troopIndex = 0;
                int slotIndex = 0;
                List<int> effectedSlotIndexes = new List<int>();
                // Each result entry describes one item. Its critical_counts entries are tallied
                // into totalCount and into the critical and super-critical counters.
                for (int i = 0; i < result.equipment_strengthen.Count; i++)
                {
                    totalCount += result.equipment_strengthen[i].critical_counts.Count;
                    for (int j = 0; result.equipment_strengthen[i] != null && j < result.equipment_strengthen[i].critical_counts.Count; j++)
                    {
                        if (result.equipment_strengthen[i].critical_counts[j] == StrengthenCriticalFlag)
                        {
                            critical++;
                        }
                        else if (result.equipment_strengthen[i].critical_counts[j] == StrengthenSuperCriticalFlag)
                        {
                            superCritical++;
                        }
                    }
                    totalCost += result.equipment_strengthen[i].cost.money;
                    DataItemEquipment equip = GetDataItemEquipment(result.equipment_strengthen[i].uuid);
                    if (equip != null)
                    {
                        equip.EquipmentExtra.strengthen_level = result.equipment_strengthen[i].strengthen_level;
                        equip.EquipmentExtra.sum_money += result.equipment_strengthen[i].cost.money;
                        equip.EquipmentExtra.sum_cash += result.equipment_strengthen[i].cost.cash;
                        // Cost syncing and the local level update happen only for items found in
                        // the equipment bag, so money in a result for an unknown uuid is still
                        // summed but never applied.
                        Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.equipment_strengthen[i].cost);




                        if (GetTroopAndSlotIndex(equip.uuid, out troopIndex, out slotIndex))
                        {
                            effectedSlotIndexes.Add(slotIndex);
                            Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentStrengthenAttributeMessage.New(troopIndex, slotIndex));
                        }
                    }
                }

                // One resonance message is posted for troopIndex as it stands after the loop: the
                // troop of the last worn item processed, or 0 if none was worn.
                Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentResonanceAttributeMessage.New(troopIndex));
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_EQUIP_STRENGTHEN, 0, totalCount);
                Bean<TaskMan>.Instance.OnEquipStrengthen();


                if (OnEquipmentQuickStrengthen != null)
                {
                    OnEquipmentQuickStrengthen(totalCost, critical, superCritical, effectedSlotIndexes);
                }
            }
        }

        /// <summary>
        /// Returns the first bracket whose level is at or above the hero level. For example, with
        /// brackets 10, 20 and 30, level 15 gets index 1, and a level above every bracket returns
        /// -1.
        /// </summary>
        private int GetRecommendIndex(int heroLevel)
        {
            ConfEquipmentRecommend.Recommend[] recommends = Config.equipmentrecommends.recommends;
            if (recommends == null) { return -1; }
            for (int i = 0; i < recommends.Length; ++i)
            {
                if (heroLevel <= recommends[i].level) { return i; }
            }
            return -1;
        }

        public List<int> GetEquipmentRecommends(int heroLevel, ConfItemEquipment.EquipPosition pos)
        {
            List<int> array = new List<int>();

            ConfEquipmentRecommend.Recommend[] recommends = Config.equipmentrecommends.recommends;
            int recommendIndexNow = GetRecommendIndex(heroLevel);
            if (recommendIndexNow != -1)
            {
                for (int i = 0; i < recommends[recommendIndexNow].equipments.Length; ++i)
                {
                    ConfItemEquipment confNow = Config.Get<ConfItemEquipment>(recommends[recommendIndexNow].equipments[i]);
                    // Every id in the bracket is expected to exist in the equipment config,
                    // because its position is read without a null check.
                    if (pos == confNow.equip_position)
                        array.Add(recommends[recommendIndexNow].equipments[i]);
                }
            }

            return array;
        }

        public List<long> GetTroopEquipments()
        {
            List<long> returnList = new List<long>();
            // Each hero is mapped back to its troop index, and only non-zero uuids, meaning filled
            // slots, go into the result.
            List<DataHero> heroArray = DataRun.Instance.heroes.GetTroopHeroes(false);
            if (heroArray != null)
            {
                for (int i = 0; i < heroArray.Count; ++i)
                {
                    int troopIndex = Bean<HeroMan>.Instance.GetTroopHeroIndex(heroArray[i]);
                    List<long> uuidEquipments = GetHeroEquippedEquipments(troopIndex);
                    for (int j = 0; j < uuidEquipments.Count; ++j)
                    {
                        if (uuidEquipments[j] != 0)
                        {
                            returnList.Add(uuidEquipments[j]);
                        }
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Gets the equipment uUid form hero.
        /// </summary>
        /// <returns>The equipment uui dfrom hero.</returns>
        /// <param name="heroUUid">Hero UU id.</param>
        public List<long> GetEquipmentUUidsFromHero(long heroUUid)
        {
            // The hero uuid is resolved to a troop index, and that hero's per-slot uuid list,
            // zeros included, is returned.
            int troopIndex = Bean<HeroMan>.Instance.GetTroopHeroIndex(heroUUid);
            return GetHeroEquippedEquipments(troopIndex);
        }

        public List<DataItemEquipment> GetEquipmentsFromHero(long heroUUid)
        {
            List<long> idEquipments = GetEquipmentUUidsFromHero(heroUUid);
            List<DataItemEquipment> returnList = new List<DataItemEquipment>();
            for (int i = 0; idEquipments != null && i < idEquipments.Count; ++i)
            {
                // Entries may be null for empty slots or unknown uuids, because each uuid is
                // passed to the bag lookup as-is.
                returnList.Add(GetDataItemEquipment(idEquipments[i]));
            }
            return returnList;
        }

        /// <summary>
        /// Adds up strengthen levels, skipping uuids not found in the equipment bag. A null or
        /// empty list gives 0.
        /// </summary>
        public int GetEquipmentsStrengthenTotalLevel(List<long> equipments)
        {
            int result = 0;
            if (equipments != null)
            {
                for (int i = 0; i < equipments.Count; ++i)
                {
                    DataItemEquipment equip = GetDataItemEquipment(equipments[i]);
                    if (equip != null) result += equip.StrengthenLevel;
                }
            }
            return result;
        }

        public int GetEquipmentsRefineTotalLevel(List<long> equipments)
        {
            int result = 0;
            if (equipments != null)
            {
                for (int i = 0; i < equipments.Count; ++i)
                {
                    DataItemEquipment equip = GetDataItemEquipment(equipments[i]);
                    if (equip != null) result += equip.RefineLevel;
                }
            }
            return result;
        }

        public int GetEquipmentsTotalQualifications(List<long> equipments)
        {
            int result = 0;
            if (equipments != null)
            {
                for (int i = 0; i < equipments.Count; ++i)
                {
                    DataItemEquipment equip = GetDataItemEquipment(equipments[i]);
                    if (equip != null) result += equip.EquipmentConf.qualification;
                }
            }
            return result;
        }

        public static int GetMaxEquipmentStrengthenLevel()
        {
            // Same cap as in CanEquipmentStrengthen: rate times the current role level.
            return Config.equipconst.max_strengthen_level_rate * Bean<RoleMan>.Instance.GetLevel();
        }

        private int GetUnlockTroopSlotCount()
        {
            int resultCount = 0;
            // Counts unlocked modules whose ids run from SLOT1 up to, but not including, SLOT6.
            for (int i = (int)ModuleName.MODULE_HEROES_TROOP_SLOT1; i < (int)ModuleName.MODULE_HEROES_TROOP_SLOT6; ++i)
            {
                if (Bean<ModuleMan>.Instance.IsModuleUnlocked((ModuleName)i))
                {
                    resultCount++;
                }
            }
            return resultCount;
        }

        public int GetTroopEquipmentsStrengthenTotalLevel()
        {
            // This is the number of unlocked slot modules times the per-item strengthen cap, not a
            // sum of real levels. The underscore variant below sums the troop's actual strengthen
            // levels.
            return GetUnlockTroopSlotCount() * GetMaxEquipmentStrengthenLevel();
        }

        public int GetTroopEquipmentsStrengthenTotalLevel_()
        {
            return GetEquipmentsStrengthenTotalLevel(GetTroopEquipments());
        }

        public int GetTroopEquipmentsRefineTotalLevel()
        {
            List<long> equips = GetTroopEquipments();
            return GetEquipmentsRefineTotalLevel(equips);
        }

        public int GetTroopEquipmentsTotalQualifications()
        {
            List<long> equips = GetTroopEquipments();
            return GetEquipmentsTotalQualifications(equips);
        }

        public int GetEquipmentSuitActivatedCount(int heroIndex, int suitsId)
        {
            DataHero hero = Bean<HeroMan>.Instance.GetTroopHero(heroIndex);
            ConfEquipmentSuit conf = Config.Get<ConfEquipmentSuit>(suitsId);
            int count = 0;
            if (hero != null && conf != null)
            {
                // Counts the suit's listed equipment ids that the hero wears. A null hero, an
                // unknown suit or a null id list gives 0.
                for (int i = 0; conf.suit_ids != null && i < conf.suit_ids.Length; ++i)
                {
                    if (IsEquippedOnHeroById(hero, conf.suit_ids[i])) count++;
                }
            }
            return count;
        }

        public int GetFragmentIdByEquipmentId(int id)
        {
            // Scans every fragment row and returns the id of the first whose target matches.
            // Returns 0 when none does.
            var dictionary = Config.ReadFullDict<ConfItemEquipmentFragment>();
            foreach (var item in dictionary.Values)
            {
                if (item.target_equipment_id == id)
                    return item.id;
            }
            return 0;
        }

        /// <summary>
        /// 返回当前装备如果装备上指定的装备格子会激活的套装数量
        /// </summary>
        public static int GetEquipmentSuitAtiveationCountIfPutOn(int pos, long uuid)
        {
            //获取装备当前
            DataItemEquipment dataEquipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
            //获取要替换位置装备的英雄
            int heroIndex = ((pos - 1) / Config.equipconst.equipment_count_per_hero_pos);
            //获取当前装备的英雄
            int theHeroIndex = Bean<EquipmentMan>.Instance.GetEquippedHeroTroopIndex(uuid);
            //如果装备在其他英雄身上直接返回
            if (theHeroIndex != -1 && heroIndex != theHeroIndex)
                return 0;

            // When the slot already holds an item with the same config id, the put-on is treated
            // as a take-off and 0 is returned.
            DataItemEquipment equipmentSlot = Bean<EquipmentMan>.Instance.GetDataItemEquipmentOfPos(pos);
            bool isTheSame = dataEquipment != null && equipmentSlot != null && equipmentSlot.Conf != null && dataEquipment.id == equipmentSlot.Conf.id;
            //如果是相同装备直接返回，表示下装备的
            if (isTheSame)
                return 0;

            if (dataEquipment != null)
            {
                ConfEquipmentSuit conf = Config.Get<ConfEquipmentSuit>(dataEquipment.EquipmentConf.suit_id);
                if (conf != null)
                {
                    // An unworn item is counted against the hero that owns the target slot, found
                    // by integer division of the 0-based key.
                    if (theHeroIndex == -1)
                        theHeroIndex = (pos - 1) / Config.equipconst.equipment_count_per_hero_pos;
                    // One is added for the piece being put on. For example, 1 piece already worn
                    // gives 2, which meets SuitActiveMinCount, so 2 is returned.
                    int oldConut = Bean<EquipmentMan>.Instance.GetEquipmentSuitActivatedCount(theHeroIndex, conf.id);
                    int newCount = oldConut + 1;
                    if (newCount >= SuitActiveMinCount)
                    {
                        return newCount;
                    }
                }
            }
            return 0;
        }

        public static DataHero GetEquipmentEquippedOn(long uuid)
        {
            // Resolves the wearing hero through the slot map and returns null for unworn uuids.
            int heroIndex = Bean<EquipmentMan>.Instance.GetEquippedHeroTroopIndex(uuid);
            if (heroIndex > -1)
                return Bean<HeroMan>.Instance.GetTroopHero(heroIndex);
            return null;
        }

        public static int GetEquipmentRelationCount(int pos, long uuid)
        {
            // An item already worn by any troop hero returns 0 straight away; only unworn items
            // are scored for the target slot's hero.
            DataHero dataHero = GetEquipmentEquippedOn(uuid);
            if (dataHero != null)
                return 0;
            int heroIndex = (pos - 1) / Config.equipconst.equipment_count_per_hero_pos;
            // The hero owning the target slot must exist, because its Conf is read with no null
            // check.
            ConfHero confHero = Bean<HeroMan>.Instance.GetTroopHero(heroIndex).Conf;
            int totalActiveCount = 0;
            ConfHero.HeroRelationGroup[] groups = confHero.hero_link_groups;
            if (groups == null)
                return 0;
            int length = groups.Length;
            DataItemEquipment dataEquipment = Bean<EquipmentMan>.Instance.GetDataItemEquipment(uuid);
            for (int i = 0; i < length; i++)
            {
                ConfHero.HeroRelationGroup group = groups[i];
                int[] linkids = group.hero_link_ids;
                int count = linkids.Length;
                for (int j = 0; j < count; j++)
                {
                    int linkid = linkids[j];
                    ConfHeroRelation confHeroRelation = Config.Get<ConfHeroRelation>(linkid);
                    // Only relation rows of equipment type count. Each match between a relation id
                    // and the item's config id adds one, so one item can count more than once
                    // across groups.
                    if (confHeroRelation != null && confHeroRelation.type == ConfHeroRelation.HeroRelationType.HRT_EQUIPMENT)
                    {
                        int[] relationids = confHeroRelation.ids;
                        int relationCount = relationids.Length;
                        for (int k = 0; k < relationCount; k++)
                        {
                            int relationid = relationids[k];
                            if (relationid == dataEquipment.Conf.id)
                            {
                                totalActiveCount++;
                            }
                        }
                    }
                }
            }
            return totalActiveCount;
        }

        public int GetEquipmentSuitActivatedCount(DataItemEquipment equipment)
        {
            if (equipment == null)
                return 0;
            int activeCount = 0;
            ConfEquipmentSuit conf = Config.Get<ConfEquipmentSuit>(equipment.EquipmentConf.suit_id);
            if (conf != null)
            {
                // Suits are counted for the hero that currently wears this item. An unworn item
                // gives troop index -1, and that value is passed on to GetTroopHero.
                int troopIndex = Bean<EquipmentMan>.Instance.GetEquippedHeroTroopIndex(equipment.uuid);
                DataHero hero = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
                int[] suitIds = conf.suit_ids;
                for(int i = 0, n = suitIds.Length; i < n; i++)
                {
                    int equipId = suitIds[i];
                    bool active = IsEquippedOnHeroById(hero, equipId);
                    if (active)
                        activeCount++;
                }
            }
            return activeCount;
        }

        public static ConfItemEquipment.StarAttributeLiftInfo GetEquipmentStarLiftingAddtionInfo(DataItemEquipment equipment)
        {
            if (equipment == null) { return null; }

            return GetEquipmentStarLiftingAddtionInfo(equipment.id, equipment.StarCount);
        }

        public static ConfItemEquipment.StarAttributeLiftInfo GetEquipmentStarLiftingAddtionInfo(int equipmentId, int starCount)
        {
            ConfItemEquipment conf = Config.Get<ConfItemEquipment>(equipmentId);
            // Returns null for an unknown id, a star count below 1, or a star count above the
            // number of lift rows. Star count n reads row n - 1, so 3 stars use element 2.
            if (!(conf != null && starCount >= 1) || starCount > conf.star_attribute_lifting_infoes.Length) { return null; }

            if (conf != null && conf.star_attribute_lifting_infoes != null && conf.star_attribute_lifting_infoes.Length > starCount - 1)
            {
                return conf.star_attribute_lifting_infoes[starCount - 1];
            }
            return null;
        }

        public static float GetEquipmentStarLiftingAddtionalRatio(DataItemEquipment dataEquip)
        {
            if (dataEquip == null) { return 0.0f; }

            ConfItemEquipment.StarAttributeLiftInfo starLift = GetEquipmentStarLiftingAddtionInfo(dataEquip.id, dataEquip.StarCount);
            return starLift != null ? starLift.star_up_attribute_lifting_ratio : 0.0f;
        }

        public static float GetEquipmentStarLiftingAddtionalRatio(int equipmentId, int starCount)
        {
            ConfItemEquipment.StarAttributeLiftInfo starLift = GetEquipmentStarLiftingAddtionInfo(equipmentId, starCount);
            return starLift != null ? starLift.star_up_attribute_lifting_ratio : 0.0f;
        }

        public static int GetEquipmentStarLiftingAddtionPassiveSkillId(int equipmentId, int starCount)
        {
            ConfItemEquipment.StarAttributeLiftInfo starLift = GetEquipmentStarLiftingAddtionInfo(equipmentId, starCount);
            return starLift != null ? starLift.star_up_passive_skill_id : 0;
        }

        public static string GetEquipmentStarLiftingPassiveSkillDescrip(int equipmentId, int starCount, bool includeNone = true)
        {
            // A star count of 0 returns the locale text for "none", or null when includeNone is
            // false.
            if (starCount == 0)
                return includeNone ? Locale.L("ui.equip.none") : null;
            ConfItemEquipment.StarAttributeLiftInfo starLift = GetEquipmentStarLiftingAddtionInfo(equipmentId, starCount);
            ConfSkill confSkill = Config.Get<ConfSkill>(starLift != null ? starLift.star_up_passive_skill_id : 0);
            return confSkill != null ? Locale.L(confSkill.desc) : null;
        }

        public static string GetEquipmentStarLiftingAddtionalRatioDescrip(int equipmentId, int starCount)
        {
            float ratio = GetEquipmentStarLiftingAddtionalRatio(equipmentId, starCount);
            ConfItemEquipment conf = Config.Get<ConfItemEquipment>(equipmentId);
            // The ratio is shown as a truncated whole percentage. For example, 0.155 becomes 15.
            return conf != null ? Locale.L("ui.equip.starlift.attdes", conf.basic_attr.AttrSetName, ((int)(ratio * 100.0f)).ToString()) : null;
        }

        /// <summary>
        /// Passives the skill identifiers from equipments.
        /// 计算多个装备上升星被动技能替换的所有被动技能Id列表
        /// </summary>
        /// <returns>The skill identifiers from equipments.</returns>
        /// <param name="dataEquips">Data equips.</param>
        public List<int> GetPassiveSkillIdsFromEquips(TempList<DataItemEquipment> dataEquips)
        {
            // Null entries and items with no star row are skipped. A skill id is added only when
            // its skill config exists.
            List<int> passiveSkillIds = new List<int>();
            for(int i = 0; i < dataEquips.Count; i++)
            {
                if (dataEquips[i] == null) { continue; }

                ConfItemEquipment.StarAttributeLiftInfo starLift = GetEquipmentStarLiftingAddtionInfo(dataEquips[i]);
                if (starLift == null) { continue; }
                ConfSkill conf = Config.Get<ConfSkill>(starLift.star_up_passive_skill_id);
                if (conf != null)
                    passiveSkillIds.Add(conf.id);
            }
            return passiveSkillIds;
        }

        /// <summary>
        /// Gets the passives skill ratio sum from heroId.
        /// 计算英雄一个位置上身上的装备上升星被动技能导致的属性值加成
        /// </summary>
        /// <returns>The passives skill ratio sum from index.</returns>
        /// <param name="troopIndex">Index of the hero.</param>
		public float GetPassiveSkillRatioSumOfAHeroByTroopIndex(int troopIndex)
		{
			List<long> uuids = GetHeroEquippedEquipments(troopIndex);
			float sum = 0.0f;
			for (int i = 0; uuids != null && i < uuids.Count; i++)
			{
				DataItemEquipment dataEquip = GetDataItemEquipment(uuids[i]);
                
                // Empty slots give a null item, which the star lookup turns into null, so they add
                // nothing to the sum.
                ConfItemEquipment.StarAttributeLiftInfo starLift = GetEquipmentStarLiftingAddtionInfo(dataEquip);
                if (starLift == null) { continue; }
				ConfSkill confSkillEquip = Config.Get<ConfSkill>(starLift.star_up_passive_skill_id);
				// The fight-power ratio row is keyed by the skill id. A missing skill or ratio row
				// adds 0.
				ConfSkillFightPowerRatio confSkillFpRatio = Config.Get<ConfSkillFightPowerRatio>(confSkillEquip != null ? confSkillEquip.id : 0);
				sum += confSkillFpRatio != null ? confSkillFpRatio.ratio : 0.0f;
			}
            return sum;
		}

        /// <summary>
        /// Gets the passives skill ratio from equipment.
        /// 计算英雄一个位置上身上的装备上升星被动技能导致的属性值加成
        /// </summary>
        /// <returns>The passives skill ratio from equipment.</returns>
        /// <param name="dataEquip">Data equip.</param>
		public float GetPassiveSkillRatioFromEquipment(DataItemEquipment dataEquip)
		{
            if (dataEquip == null) { return 0.0f; }

            // Returns the fight-power ratio of the item's current-star passive skill, or 0 when
            // there is no star row, skill or ratio row.
            ConfItemEquipment.StarAttributeLiftInfo starLift = GetEquipmentStarLiftingAddtionInfo(dataEquip);
            if (starLift != null)
				{
					ConfSkill confSkillEquip = Config.Get<ConfSkill>(starLift.star_up_passive_skill_id);
					ConfSkillFightPowerRatio confSkillFpRatio = Config.Get<ConfSkillFightPowerRatio>(confSkillEquip != null ? confSkillEquip.id : 0);
					return confSkillFpRatio != null ? confSkillFpRatio.ratio : 0.0f;
				}
                else
				return 0.0f;
		}

        public void CommitEquipmentAlchemy(long uuid, bool useSpecialCost, bool useProtectCost)
        {
            // The two flags are passed to the server unchanged, and the reply goes to
            // OnEquipmentAlchemyRe.
            TaskEquipmentAlchemy task = new TaskEquipmentAlchemy(uuid, useSpecialCost, useProtectCost);
            task.OnFinish(OnEquipmentAlchemyRe);
            net.SyncCommit(task);
        }

        public void OnEquipmentAlchemyRe(NetworkTask t)
        {
            TaskEquipmentAlchemy task = t as TaskEquipmentAlchemy;
            if (task == null || !task.IsAccpeted)
                return;
            TaskEquipmentAlchemy.Result result = task.GetResult() as TaskEquipmentAlchemy.Result;
            if (result == null)
                return;
            // Costs are applied before the item lookup, so they still apply even when the item is
            // missing and the method returns early.
            for (int i = 0; i < result.costs.Count; i++)
            {
                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.costs[i]);
            }
            DataItemEquipment dataEquip = GetDataItemEquipment(result.uuid);
            if (dataEquip == null)
            {
                LogMan.Error("装备无法找到");
                return;
            }
            // The flag is true only when the new level is strictly higher than the local one, so
            // an unchanged or lower level reports false.
            bool signalRefreshAttr = dataEquip.AlchemyLevel < result.level;
            int troopIndex = 0;
            int slotIndex = 0;
            dataEquip.AlchemyLevel = result.level;
            if (GetTroopAndSlotIndex(dataEquip.uuid, out troopIndex, out slotIndex))
            {
                Bean<FightPowerMan>.Instance.PostAttributeMessage(EquipmentAlchemyAttributeMessage.New(troopIndex, slotIndex));
            }
            if (OnEquipmentAlchemy != null)
            {
                OnEquipmentAlchemy(dataEquip.uuid, signalRefreshAttr);
            }
        }

        public ConfEquipmentAlchemy GetEquipmentAlchemyConf(ConfItemEquipment conf, int alchemyLevel)
        {

            // Alchemy levels are 1-based into conf.alchemys. A level of 0 or less, a missing
            // array, or a level beyond its length returns null.
            if (conf == null || alchemyLevel <= 0 || conf.alchemys == null || conf.alchemys.Length < alchemyLevel)
                return null;
            return Config.Get<ConfEquipmentAlchemy>(conf.alchemys[alchemyLevel - 1]);
        }

        //是否强化，精炼，升星，炼金过
        public bool HasAnyImprovedDoneToEquip(DataItemEquipment equip)
        {
            if (equip == null)
                return false;
            // True when any of the four upgrade flags on the item is set; null returns false.
            return equip.HasStrengthened || equip.HasRefined || equip.HasLiftedStars || equip.HasAlchemied;
        }

    }
}
