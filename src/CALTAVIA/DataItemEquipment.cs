/*
 * Derives an equipment item's upgrade state from two sources. Levels, star count and cost totals
 * come from an ItemExtraEquipment extra and read as 0 when it is absent. Limits come from
 * ConfItemEquipment, looked up by id on every access. The Has*, Reaching* and Can* flags compare
 * the two. TotalAttrCount combines the base, strengthen and refine attribute counts into one
 * number.
 */
namespace CALTAVIA
{
    using System;
    
    [Serializable]
    public class DataItemEquipment : DataItem
    {
        public string ShowNameWithColor
        {
            get
            {
                return EquipmentConf.GetRealNameWithColor(StarCount, AlchemyLevel);
            }
        }
        public ConfItemEquipment EquipmentConf
        {
            get
            {
                return Config.Get<ConfItemEquipment>(id);
            }
        }

        public ItemExtraEquipment EquipmentExtra
        {
            get
            {
                return this.Extra as ItemExtraEquipment;
            }
        }

        public bool HasRefined
        {
            get
            {
                return RefineLevel > 0;
            }
        }

        public bool HasStrengthened
        {
            get
            {
                // Strengthen level 1 counts as not strengthened, which matches the StrengthenLevel
                // - 1 term in TotalAttrCount.
                return StrengthenLevel > 1;
            }
        }

        public bool HasAlchemied
        {
            get
            {
                return AlchemyLevel > 0;
            }
        }

        public bool HasLiftedStars
        {
            get
            {
                return StarCount > 0;
            }
        }

        public int StrengthenLevel
        {
            get
            {
                return EquipmentExtra != null ? EquipmentExtra.strengthen_level : 0;
            }
        }

        public int RefineLevel
        {
            get
            {
                return EquipmentExtra != null ? EquipmentExtra.refine_level : 0;
            }
        }

        public int RefineCount
        { 
            get
            {
                return EquipmentExtra != null ? EquipmentExtra.refine_count : 0;
            }
        }

        public int RefineExp
        {
            get
            {
                return EquipmentExtra != null ? EquipmentExtra.refine_exp : 0;
            }
        }

        public bool ReachingMaxRefineLv
        {
            get
            {
                // True once the refine level reaches the configured maximum.
                return RefineLevel >= EquipmentConf.refine_max_level;
            }
        }

        public bool ReachingMaxStarCount
        {
            get
            {
                return StarCount >= EquipmentConf.star_up_max_star;
            }
        }

        public bool CanRefine
        {
            get
            {
                // A configured maximum refine level of 0 means the item cannot be refined.
                return EquipmentConf.refine_max_level > 0; 
            }
        }

        public bool CanAlchemy
        {
            get
            {
                // Allowed only when the item's quality is at least the global minimum alchemy
                // quality.
                return EquipmentConf.quality >= Config.equipconst.min_alchemy_quality;
            }
        }

        //是否已经炼化至最高品质
        public bool MaxAlchemy
        {
            // Compares against the number of configured alchemy steps. For example, with 3 steps,
            // level 3 gives true. With no steps configured the result is false.
            get
            {
                return EquipmentConf.alchemys != null ? AlchemyLevel >= EquipmentConf.alchemys.Length : false;
            }
        }
        
        public long SumMoney
        {
            get
            {
                return EquipmentExtra != null ? EquipmentExtra.sum_money : 0;
            }
        }

        public int SumCash
        {
            get
            {
                return EquipmentExtra != null ? EquipmentExtra.sum_cash : 0;
            }
        }

        public int SumRefineStoneCost
        {
            get
            {
                return EquipmentExtra != null ? EquipmentExtra.sum_refine_stone_cost : 0;
            }
        }

        //升星次数
        public int StarCount
        {
            get
            {
                return EquipmentExtra != null ? EquipmentExtra.star_count : 0;
            }
            // Writes to EquipmentExtra directly, so it needs that extra to be present.
            set
            {
                EquipmentExtra.star_count = value;
            }
        }
        
        //炼化等级
        public int AlchemyLevel
        {
            get
            {
                return EquipmentExtra != null ? EquipmentExtra.alchemy_level : 0;
            }
            // Ignored when there is no equipment extra.
            set
            {
                if(EquipmentExtra != null)
                EquipmentExtra.alchemy_level = value;
            }
        }

        //可炼化的最高等级
        public int MaxAlchemyLevel
        {
            get
            {
                return EquipmentConf != null && EquipmentConf.alchemys != null ? EquipmentConf.alchemys.Length : 0;
            }
        }

        //总属性个数
        public int TotalAttrCount
        {
            // Adds three parts: the base count, strengthen_attr_val times (StrengthenLevel - 1),
            // and the refine entry's add for the base attribute set. For example, a base of 100, a
            // strengthen value of 10 at level 3, and refine level 2 whose refine_attrs[1] adds 15
            // give 100 + 20 + 15 = 135.
            get
            {
                int basicAttrCount = EquipmentConf.basic_attr.attrset_count;
                int strengthenAttrCount = EquipmentConf.strengthen_attr_val * (StrengthenLevel - 1);
                int refineAttrCount = 0;

                if (RefineLevel > 0)
                {
                    // Refine level N reads array index N - 1.
                    var refineAttr = EquipmentConf.refine_attrs[RefineLevel - 1];

                    if (refineAttr != null && refineAttr.attr_adds != null)
                    {
                        for(int i = 0; i < refineAttr.attr_adds.Length; i ++)
                        {
                            // When more than one entry matches, the last one wins.
                            if (refineAttr.attr_adds[i].attrset_id == EquipmentConf.basic_attr.attrset_id)
                                refineAttrCount = refineAttr.attr_adds[i].attrset_count;
                        }
                    }
                }
                
                return basicAttrCount + strengthenAttrCount + refineAttrCount;
            }
        }
    }
}
