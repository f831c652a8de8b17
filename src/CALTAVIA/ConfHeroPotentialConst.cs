/*
 * Global hero-potential settings: draw cost tiers, a luck threshold with weighted luck libraries,
 * a required material cost, scoring inputs (unit_score, score_coeff), display quality and frame, a
 * standard ConfHero reference and optional special item ids.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("heropotentialconst")]
    public class ConfHeroPotentialConst
    {
        /// <summary>
        /// One draw cost tier: a default cost and a material cost, paired with a luck value.
        /// </summary>
        [Serializable]
        [XmlType("lotterycost")]
        public class LotteryCost
        {
            public ConfCost default_cost;
            public ConfCost material_cost;
            public int luck_value;
        }

        /// <summary>
        /// One weighted choice of a library id.
        /// </summary>
        [Serializable]
        [XmlType("lucklib")]
        public class LuckLib
        {
            public int id;
            public int weight;
        }

        [Required]
        public LotteryCost[] lottery_costs;
        public int luck_required;
        [Required]
        public LuckLib[] luck_libs;
        [Required]
        public ConfCost material_cost;
        public int unit_score;
        public ConfCommonAttrSetPack[] attr_packs;
        public int info_quality;
        public string icon_frame_path;
        [RefID(dict = typeof(ConfHero))]
        public int standard_hero_id;
        public double score_coeff;
        [Optional]
        public int[] special_item_ids;
    }
}
