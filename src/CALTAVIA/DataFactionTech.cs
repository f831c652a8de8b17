/*
 * Holds one faction tech's id, level and unlock flag, and reads everything else from its
 * ConfFactionResearchTech, which is fetched through Config.Get on every access. Level configs sit
 * in research_tech_levels with level n at index n - 1, so the current, next and maximum levels are
 * all derived from techLevel against that array. The prerequisite checks and the cost and
 * attribute lookups read the same config.
 */
using LANRAREL.Realm;

namespace CALTAVIA
{
    /// <summary>
    /// Faction Tech
    /// </summary>
    public class DataFactionTech
    {
        /// <summary>
        /// Tech ID
        /// </summary>
        public int techID;

        /// <summary>
        /// Tech level
        /// </summary>
        public int techLevel;

        /// <summary>
        /// Is unlocked
        /// </summary>
        public bool isUnlock;

        /// <summary>
        /// Faction technology configuration
        /// </summary>
        public ConfFactionResearchTech TechConf
        {
            // Not cached: each property that needs the config fetches it again.
            get { return Config.Get<ConfFactionResearchTech>(techID, true); }
        }

        /// <summary>
        /// Pre tech infos
        /// </summary>
        public ConfFactionResearchPreTechInfo[] PreTechInfos
        {
            get
            {
                var techConf = this.TechConf;
                if (techConf == null) return null;
                return techConf.unlock_pre_techs;
            }
        }

        /// <summary>
        /// Pre tech level
        /// </summary>
        public int PreTechLevel
        {
            get
            {
                var techConf = this.TechConf;
                if (techConf == null || techConf.unlock_pre_techs == null || techConf.unlock_pre_techs.Length == 0)
                {
                    return 0;
                }
                // Only the first prerequisite's level is reported, even when several are
                // configured.
                return techConf.unlock_pre_techs[0].pre_tech_level;
            }
        }

        /// <summary>
        /// Current level configuration
        /// </summary>
        public ConfFactionResearchTechLevel CurrentLevelConf
        {
            get
            {
                var techConf = this.TechConf;
                // Level 0 has no config entry; with three levels, techLevel 2 reads index 1.
                if (techLevel == 0 || techConf == null || techConf.research_tech_levels == null)
                {
                    return null;
                }
                return techConf.research_tech_levels[techLevel - 1];
            }
        }

        /// <summary>
        /// Next Level Conf
        /// </summary>
        public ConfFactionResearchTechLevel NextLevelConf
        {
            get
            {
                var techConf = this.TechConf;
                // Reads index techLevel, which holds the level above the current one: techLevel 0
                // reads index 0, and techLevel 3 of 3 returns null.
                if (techLevel == MaxLevel || techConf == null || techConf.research_tech_levels == null)
                {
                    return null;
                }
                return techConf.research_tech_levels[techLevel];
            }
        }

        /// <summary>
        /// Is the tech is max level
        /// </summary>
        public bool IsMax
        {
            get
            {
                var techConf = this.TechConf;
                if (techConf == null || techConf.research_tech_levels == null)
                {
                    return false;
                }
                // A tech with no config never reports max, while MaxLevel reports 0 for it.
                return techLevel == techConf.research_tech_levels.Length;
            }
        }

        /// <summary>
        /// MaxLevel
        /// </summary>
        public int MaxLevel
        {
            get
            {
                var techConf = this.TechConf;
                if (techConf == null || techConf.research_tech_levels == null)
                {
                    return 0;
                }
                return techConf.research_tech_levels.Length;
            }
        }

        /// <summary>
        /// From net
        /// </summary>
        public void FromNet(GRoleFactionTech gFactionTech)
        {
            // Neither FromNet nor Set touches isUnlock.
            this.techID = gFactionTech.id;
            this.techLevel = gFactionTech.level;
        }

        /// <summary>
        /// set method
        /// </summary>
        public void Set(int techID, int techLevel)
        {
            this.techID = techID;
            this.techLevel = techLevel;
        }

        /// <summary>
        /// Get upgrade cost tech point config
        /// </summary>
        public ConfCost GetUpgradeCostTechPointConf()
        {
            // Returns the first cost of the tech-point goods type for the next level, or null at
            // max level or when no such cost exists.
            if (this.NextLevelConf != null)
            {
                var costs = this.NextLevelConf.tech_cost;
                for (int i = 0; i < costs.Length; ++i)
                {
                    if (EGoodsType.GOODS_FACTION_TECH_POINT == costs[i].cost_type)
                    {
                        return costs[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Check if pre tech is enough
        /// </summary>
        public bool CheckPreTechIsEnough(DataFactionTech preTechData)
        {
            var preTechInfos = this.PreTechInfos;
            if (preTechInfos != null && preTechInfos.Length != 0)
            {
                for (int i = 0; i < preTechInfos.Length; ++i)
                {
                    // True when preTechData matches any one of this tech's prerequisites at or
                    // above the required level. A tech with no prerequisites returns false here,
                    // unlike CheckUnlockConditionPreTech, which treats none as met.
                    if (preTechInfos[i].pre_tech_id == preTechData.techID
                        && preTechData.techLevel >= preTechInfos[i].pre_tech_level)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// GetCommonAttrSetPack
        /// </summary>
        public ConfCommonAttrSetPack GetCommonAttrSetPack()
        {
            // Only a tech with a level above 0 whose factor type is CommonAttrSetPack has a pack,
            // taken from the current level's entry; a level beyond the array gives null.
            if (techLevel > 0 && TechConf.tech_factor_type == FactionTechFactorType.CommonAttrSetPack)
            {
                var techLevelConfs = TechConf.research_tech_levels;
                if (techLevel <= techLevelConfs.Length)
                {
                    return techLevelConfs[techLevel - 1].tech_factor_attrset_pack;
                }
            }
            return null;
        }
    }
}
