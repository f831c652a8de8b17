using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// The troop data a screen reads: the host's own troop (SelfTroopDataProvider) or another
    /// player's (RemotePlayerTroopDataProvider). Troop and slot indexes are 0-based.
    /// </summary>
    public abstract class TroopDataProvider
    {
        public abstract bool IsHostData { get; }

        public abstract DataHero GetTroop(int index);

        public abstract DataHero GetAssist(int index);

        /// <summary>
        /// Number of assist entries GetAssists returns.
        /// </summary>
        protected abstract int AssistCount { get; }

        public abstract DataHero GetMainHero();

        public abstract bool IsAssistPositionUnlocked(int index);

        /// <summary>
        /// TempList must be disposed after used.
        /// </summary>
        public abstract TempList<DataHero> GetAssistCandidates();

        public abstract DataItemEquipment FindEquipmentAt(int troopIndex, int slotIndex);

        public abstract DataItemTreasure FindTreasureAt(int troopIndex, int slotIndex);

        public abstract DataItemGem FindGemAt(int troopIndex, int slotIndex);

        public abstract DataEidolon GetEidolon(int id);

        public abstract DataRemotePlayerExtendedTroop GetDataPlayer();

        /// <summary>
        /// The troop slots in order; empty slots are kept as null when allowNull is set.
        /// TempList must be disposed after used.
        /// </summary>
        public TempList<DataHero> GetTroop(bool allowNull)
        {
            var result = TempList<DataHero>.Alloc();
            for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
            {
                DataHero hero = GetTroop(i);
                if (hero != null || allowNull)
                    result.Add(hero);
            }
            return result;
        }

        /// <summary>
        /// The assist slots in order, empty ones as null. TempList must be disposed after used.
        /// </summary>
        public TempList<DataHero> GetAssists()
        {
            var result = TempList<DataHero>.Alloc();
            for (int i = 0; i < AssistCount; ++i)
                result.Add(GetAssist(i));
            return result;
        }

        /// <summary>
        /// Troop slot of the hero, or -1.
        /// </summary>
        public int GetHeroTroopIndex(DataHero hero)
        {
            for (int i = 0; hero != null && i < Config.heroconst.hero_count_per_troop; ++i)
            {
                DataHero member = GetTroop(i);
                if (member != null && member.uuid == hero.uuid)
                    return i;
            }
            return -1;
        }

        public DataHero GetHeroInTroopOrAssist(long uuid)
        {
            return Find(x => x.uuid == uuid);
        }

        public DataHero GetHeroInTroopOrAssistByCfgId(int cfgId)
        {
            return Find(x => x.cfgId == cfgId);
        }

        public bool IsHeroInTroop(int cfgId)
        {
            for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
            {
                DataHero hero = GetTroop(i);
                if (hero != null && hero.cfgId == cfgId)
                    return true;
            }
            return false;
        }

        public bool IsHeroInAssist(int cfgId)
        {
            for (int i = 0; i < AssistCount; ++i)
            {
                DataHero hero = GetAssist(i);
                if (hero != null && hero.cfgId == cfgId)
                    return true;
            }
            return false;
        }

        public bool IsHeroInTroopOrAssist(int cfgId)
        {
            return IsHeroInTroop(cfgId) || IsHeroInAssist(cfgId);
        }

        private DataHero Find(System.Predicate<DataHero> match)
        {
            for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
            {
                DataHero hero = GetTroop(i);
                if (hero != null && match(hero))
                    return hero;
            }
            for (int i = 0; i < AssistCount; ++i)
            {
                DataHero hero = GetAssist(i);
                if (hero != null && match(hero))
                    return hero;
            }
            return null;
        }

        /// <summary>
        /// Whether an equipment of config id is worn by the hero (who must be in the troop).
        /// </summary>
        public bool IsEquipmentOnHero(DataHero hero, int id)
        {
            int troopIndex = GetHeroTroopIndex(hero);
            for (int i = 0; troopIndex >= 0 && i < Config.equipconst.equipment_count_per_hero_pos; ++i)
            {
                DataItemEquipment equipment = FindEquipmentAt(troopIndex, i);
                if (equipment != null && equipment.id == id)
                    return true;
            }
            return false;
        }

        public bool IsTreasureOnHero(DataHero hero, int id)
        {
            int troopIndex = GetHeroTroopIndex(hero);
            for (int i = 0; troopIndex >= 0 && i < TreasureMan.TREASURE_COUNT_PER_HERO; ++i)
            {
                DataItemTreasure treasure = FindTreasureAt(troopIndex, i);
                if (treasure != null && treasure.id == id)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A gem of the same series counts, as for the host (ItemGemMan.IsEquippedOnHeroByIdOrSameSeries).
        /// </summary>
        public bool IsGemOnHero(DataHero hero, int id)
        {
            int troopIndex = GetHeroTroopIndex(hero);
            for (int i = 0; troopIndex >= 0 && i < ItemGemMan.HeroMaxGemSlot; ++i)
            {
                DataItemGem gem = FindGemAt(troopIndex, i);
                if (gem != null && ItemGemMan.isSameGemOrSameSeries(gem.id, id))
                    return true;
            }
            return false;
        }

        public int GetSkillLevel(DataHero hero, int slotIndex)
        {
            return hero == null ? 0 : hero.GetSkillLevelByIndex(slotIndex);
        }

        /// <summary>
        /// Whether the gem at the slot belongs to a suit with at least one condition met by the
        /// gems the hero wears.
        /// </summary>
        public bool GetGemSuitEffActive(int troopIndex, int slotIndex)
        {
            DataItemGem gem = FindGemAt(troopIndex, slotIndex);
            if (gem == null || gem.GemConf == null)
                return false;
            ConfItemGemSuit suit = Config.Get<ConfItemGemSuit>(gem.GemConf.suit_id);
            if (suit == null || suit.suit_conditions == null)
                return false;
            using (TempDictionary<int, int> counts = Bean<ItemGemMan>.Instance.GetGemSuitCountDict(this, troopIndex))
            {
                int count;
                counts.TryGetValue(gem.GemConf.suit_id, out count);
                foreach (var condition in suit.suit_conditions)
                {
                    if (condition.need_suit <= count)
                        return true;
                }
            }
            return false;
        }

        // 技能系数：装备升星被动技能 (ConfSkillFightPowerRatio, as EquipmentMan computes it)
        public float GetEquipmentSkillCoef(int troopIndex, int slotIndex)
        {
            return Bean<EquipmentMan>.Instance.GetPassiveSkillRatioFromEquipment(FindEquipmentAt(troopIndex, slotIndex));
        }

        public float GetEquipmentsSkillCoef(int troopIndex)
        {
            float sum = 0.0f;
            for (int i = 0; i < Config.equipconst.equipment_count_per_hero_pos; ++i)
                sum += GetEquipmentSkillCoef(troopIndex, i);
            return sum;
        }

        // 技能系数：宝石套装技能 (ConfItemGemSuit.suit_skill -> ConfSkillFightPowerRatio)
        public float GetGemsSkillCoef(int troopIndex)
        {
            return Bean<ItemGemMan>.Instance.GetPassiveSkillRationSumOfGemSuitByTroopIndex(troopIndex, this);
        }
    }
}
