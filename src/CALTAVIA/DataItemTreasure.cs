/*
 * Handles a treasure item. Its strengthen and refine state and cost totals come from an
 * ItemExtraTreasure. Its casting rules come from ConfTreasureCasting. Casting cost is the
 * configured unit cost multiplied by a factor that grows with refine level. CanCasting combines
 * the module unlock, the casting config, the target config and ItemMan's cost check.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    [Serializable]
    public class DataItemTreasure : DataItem
    {
        public ConfItemTreasure TreasureConf
        {
            get
            {
                return Config.Get<ConfItemTreasure>(this.id);
            }
        }

        public ItemExtraTreasure TreasureExtra
        {
            get
            {
                return this.Extra as ItemExtraTreasure;
            }
        }

        public int StrengthenLevel
        {
            get
            {
                return TreasureExtra != null ? TreasureExtra.strengthen_level : 0;
            }
        }

        public int StrengthenExp
        {
            get
            {
                return TreasureExtra != null ? TreasureExtra.strengthen_exp : 0;
            }
        }


        public int RefineLevel
        {
            get
            {
                return TreasureExtra != null ? TreasureExtra.refine_level : 0;
            }
        }

        public long SumMoneyk
        {
            get
            { 
                return TreasureExtra != null ? TreasureExtra.sum_money : 0;
            }
        }

        public int SumCash
        {
            get
            {
                return TreasureExtra != null ? TreasureExtra.sum_cash : 0;
            }
        }

        public Dictionary<int, int> SumItemCost
        {
            get
            {
                return TreasureExtra != null ? TreasureExtra.sum_item_cost : null;
            }
        }

        public ConfTreasureCasting CastingConf
        {
            get
            {
                return Config.Get<ConfTreasureCasting>(this.id);
            }
        }

		//最终铸造的目标法宝配置
        public ConfItemTreasure CastingTreasureConf
        {
            get
            {
                // Null when no casting config exists for this id.
                return this.Castable ? Config.Get<ConfItemTreasure>(this.CastingConf.casting_treasure_id) : null;
            }
        }

        public bool Castable
        { 
            get
            {
                // A treasure can be cast when a casting config exists for its id. The lookup
                // passes false as its second argument.
                return Config.Get<ConfTreasureCasting>(this.id, false) != null;
            }
        }

        //铸造消耗倍率
        public int CastingCostMultiplicator
        {
            // Sums TreasureMan's self-count for each refine step from 0 up to refine level - 1,
            // then adds 1. For example, refine level 2 with counts 1 and 2 gives 4, and an
            // unrefined treasure gives 1.
            get
            {
                int sum = 0;
                int refineLv = this.RefineLevel;
                int qualification = this.TreasureConf != null ? this.TreasureConf.qualification : 0;

                for (int i = 0; i < refineLv; i += 1)
                {
                    sum += Bean<TreasureMan>.Instance.GetRefineNeedSelfCount(i, qualification);
                }

                return ++sum;
            }
        }



        //单倍铸造消耗
        public ConfCost[] UnitCastingCosts
        {
            get
            {
                ConfTreasureCasting conf = this.CastingConf;
                return conf != null ? conf.costs : null;
            }
        }
		
		//多倍铸造消耗
        public ConfCost[] MultipCastingConsts
        {
            get
            {
                ConfTreasureCasting castingConf = this.CastingConf;

                if (castingConf == null)
                    return null;

                // Each cost is scaled through ConfCost.GetCopyedConfCost using the multiplier
                // above.
                int mutipTimes = this.CastingCostMultiplicator;
                ConfCost[] resultDatas = new ConfCost[castingConf.costs.Length];

                for (int i = 0; i < castingConf.costs.Length; i += 1)
                {
                    resultDatas[i] = ConfCost.GetCopyedConfCost(castingConf.costs[i], mutipTimes);
                }

                return resultDatas;
            }
        }

        public bool CanCasting
        {
            get
            {
                // Fails first on a locked module or a missing casting config, before any target
                // lookup.
                if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_TREASURE_CASTING) || !Castable)
                    return false;

                ConfItemTreasure castingTreasureConf = this.CastingTreasureConf;

                if (castingTreasureConf == null)
                {
                    var conf = this.TreasureConf;
                    var rConf = this.CastingConf;
                    LogMan.Warning("id = {0}, target = {1}, @策划大大，找不到铸造目标的配置啊~(´Д` )~", conf.id, rConf.casting_treasure_id);
                    return false;
                }

                var costs = this.UnitCastingCosts;
                // Hands the unit costs and the multiplier to ItemMan rather than passing
                // pre-multiplied costs.
                var enough = Bean<ItemMan>.Instance.CheckCostEnough(costs, this.CastingCostMultiplicator);
                return enough;
            }
        }

        public int StrengthenAttributeCount
        {
            get
            {
                ConfItemTreasure conf = this.TreasureConf;
                return conf != null && conf.strengthen_attrs != null ? conf.strengthen_attrs.Length : 0;
            }
        }

        public int RefineAttributeCount
        {
            get
            {
                ConfItemTreasure conf = this.TreasureConf;
                return conf != null && conf.refine_attrs != null ? conf.refine_attrs.Length : 0;
            }
        }

    }
}
