/*
 * Defines eidolon configuration read from XML: the eidolon itself, global upgrade constants, a
 * four-value attribute vector and per-level activation steps. ConfEidolonConst gathers its
 * positive attr_set_id fields into AttrSetIds, and ConvertToAttrSetPacks pairs those ids with step
 * values to build attribute set packs. ConfEidolonAttrValues adds and negates field by field, so
 * steps can be summed. ConfEidolonLevel totals its activation coin costs once and caches the sum.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable, XmlType("eidolon")]
    public class ConfEidolon
    {
        [ID]
        public int id;

        [Locale]
        public string name;
        public string Name { get { return Locale.L(name); } }
		/// <summary>
		/// Passes the raw name key, not the localized Name, to QualityColorTool together with
		/// quality.
		/// </summary>
		public string NameWithColor {
			get {
				return QualityColorTool.GetColoredStrFromLocaleAndQuality(name, quality);
			}
		}
		
        [Locale]
        public string desc;
        public string Description { get { return Locale.L(desc); } }

        [Sprite]
        public string icon_path;

        [Sprite]
        public string icon_frame_path;

        public int quality;

		public int anim_id;

        [Bundle]
        public string model_path;
        public FFVector3 model_rotation;
        public float model_scale;
        public float proj_model_scale;
        public string[] sample_motion_names;

		[Bundle]
		public string star_map_sprite_path;
		
		public int star_map_pattern_ordinal;

        public int[] levels;
        /// <summary>
        /// Counts the entries in levels and gives 0 when levels is null; for example, three entries
        /// give a max level of 3.
        /// </summary>
        public int MaxLevel { get { return levels == null ? 0 : levels.Length; } }

		public ConfCommonAttrSetPack[] troop_attrs_on_summons;

        [RefID(dict = typeof(ConfSkill))]
		public int summon_skill_id;
		
        [RefID(dict = typeof(ConfEidolon))]
		[Optional]
		public int unlocks_eidolon_id;
		
		public int unlock_next_level;
		
        [Locale]
        public string unlock_condition_text;

		[Optional]
		public ObjectiveCondition[] unlock_conditions;

        public ConfEidolonCoupleSkill[] couple_skills;
        public ConfEidolonExtraEffect[] ui_extra_effects;

		[Optional]
		public ConfBonus[] restitutions;
    }

    [Serializable, XmlType("eidolonconst")]
    public class ConfEidolonConst
    {
        [Min(1)]
        public int max_upgrade_level;

        public int attr_set_id_1;
        public int attr_set_id_2;
        public int attr_set_id_3;
        public int attr_set_id_4;

        /// <summary>
        /// Cache for AttrSetIds, which stays null until the first read.
        /// </summary>
        private int[] attrSetIds;
        public int[] AttrSetIds
        {
            get
            {
                // Built once, so after the first read, later changes to attr_set_id_1 through
                // attr_set_id_4 are not reflected.
                if (attrSetIds != null)
                {
                    return this.attrSetIds;
                }
                else
                {
                    var ids = new System.Collections.Generic.List<int>();
                    // Only positive ids are kept, in field order, so the ids 5, 0, 7, 0 give the
                    // array [5, 7].
                    if (attr_set_id_1 > 0) ids.Add(attr_set_id_1);
                    if (attr_set_id_2 > 0) ids.Add(attr_set_id_2);
                    if (attr_set_id_3 > 0) ids.Add(attr_set_id_3);
                    if (attr_set_id_4 > 0) ids.Add(attr_set_id_4);
                    attrSetIds = ids.ToArray();
                    return this.attrSetIds;
                }
            }
        }

        /// <summary>
        /// 把当前激活步骤的四个数字转化成四组属性集
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public ConfCommonAttrSetPack[] ConvertToAttrSetPacks(int[] values)
        {
            if (values == null)
            {
                return new ConfCommonAttrSetPack[0];
            }

            // Reading AttrSetIds first fills the cache, which lets the next line read the field
            // this.attrSetIds without it being null; this order must stay.
            var attrSetIds = this.AttrSetIds;
            int valuesLength = values.Length;
            int attrSetIdsLength = this.attrSetIds.Length;
            // Pairs only as many entries as both arrays have. With ids [5, 7] and values [10, 20,
            // 30, 40], two packs are made and the extra values are dropped.
            int length = attrSetIdsLength < valuesLength ? attrSetIdsLength : valuesLength;

            var packs = new ConfCommonAttrSetPack[length];
            for (int i = 0; i < length; i++)
            {
                packs [i] = new ConfCommonAttrSetPack() {
                    attrset_id = attrSetIds[i],
                    attrset_count = (sint)values[i]
                };
            }
            return packs;
        }

        /// <summary>
        /// 每级开合激活成功步数
        /// </summary>
        public int activation_steps_per_level = 7;

		// 升级特效
		public GfxEffectType upgrade_effect_type = GfxEffectType.EidolonUpgrade;
	}

    [Serializable]
    public struct ConfEidolonAttrValues
    {
        public int value1;
        public int value2;
        public int value3;
        public int value4;

        public int[] Values
        {
            // Returns a new array on each read, in value1 to value4 order, so changing it does not
            // touch the struct.
            get { return new int[] { value1, value2, value3, value4 }; }
        }

        /// <summary>
        /// Adds field by field; for example, (1,2,3,4) + (10,20,30,40) gives (11,22,33,44).
        /// </summary>
        public static ConfEidolonAttrValues operator +(ConfEidolonAttrValues lhs, ConfEidolonAttrValues rhs)
        {
            return new ConfEidolonAttrValues()
            {
                value1 = (lhs.value1 + rhs.value1),
                value2 = (lhs.value2 + rhs.value2),
                value3 = (lhs.value3 + rhs.value3),
                value4 = (lhs.value4 + rhs.value4),
            };
        }

        /// <summary>
        /// Negates each field, and together with + this lets one vector be subtracted from another
        /// as a + -b.
        /// </summary>
        public static ConfEidolonAttrValues operator -(ConfEidolonAttrValues a)
        {
            return new ConfEidolonAttrValues()
            {
                value1 = -a.value1,
                value2 = -a.value2,
                value3 = -a.value3,
                value4 = -a.value4,
            };
        }
    }

    /// <summary>
    /// 神器升级步骤
    /// </summary>
    [Serializable, XmlType("eidolonlevel")]
    public class ConfEidolonLevel
    {
        private const EGoodsType CoinType = EGoodsType.GOODS_EIDOLON_ACTIVATION_COIN;

        [ID]
        public int            id;
        public ConfCost[]     activation_costs;
        public ConfEidolonAttrValues[] attr_value_steps;

        private int coinCost;
        /// <summary>
        /// A separate flag is needed because 0 is a valid sum and cannot mark the cache as empty.
        /// </summary>
        private bool hasSummedCoins = false;
        public int CoinCost
        {
            get
            {
                // The sum is computed on first access and then cached, so later edits to
                // activation_costs are not reflected.
                if (!this.hasSummedCoins)
                {
                    this.coinCost = this.SumCoinCost();
                    this.hasSummedCoins = true;
                }
                return coinCost;
            }
        }

        /// <summary>
        /// Sums cost_count over the activation_costs entries of CoinType and skips null entries; a
        /// null array gives 0. For costs [coin 5, other 3, coin 2], the result is 7.
        /// </summary>
        public int SumCoinCost()
        {
            int costCount = 0;
            int coinCost = 0;
            ConfCost cost = null;
            if (this.activation_costs != null)
            {
                costCount = this.activation_costs.Length;
            }
            for (int i = 0; i < costCount; i++)
            {
                cost = this.activation_costs [i];
                if (cost == null)
                {
                    continue;
                }
                if (cost.cost_type == CoinType)
                {
                    coinCost += cost.cost_count;
                }
            }
            return coinCost;
        }
    }
}
