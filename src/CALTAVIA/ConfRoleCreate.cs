/*
 * Holds one set of role-creation settings: starting items, money, cash and hero points, rim
 * lighting, fade and fight-stand timings, a dark shader name, the careers on offer and their
 * order, and fixed-length arrays of layer and trigger names. BloomParameter groups the bloom
 * values and is used twice, for bloom_career and for bloom_appearance.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 角色创建时需要配置一些表现相关的东西
    /// </summary>
    [Serializable]
    [XmlType("rolecreate")]
    public class ConfRoleCreate
    {
        [Optional]
        public ConfBonus[] init_items;

        [Min(0)]
        public int init_money = 0;

        [Min(0)]
        public int init_cash = 0;

        [Min(0)]
        public int init_hero_point = 0;

        public float rim_size;

        public float rim_power;

        public float fadein_length;
        public float fight_stand_overtime;

        public string dark_shader;

        [RefID(dict = typeof(ConfRoleCareer))]
        public int[] optional_careers;

        /// <summary>
        /// [Length(6, 6)] fixes career_order at exactly six career IDs, which matches the six-entry
        /// trigger_to_carrer. The layer and the male and female trigger arrays below are fixed at
        /// three entries each.
        /// </summary>
        [Length(6, 6)]
        [RefID(dict = typeof(ConfRoleCareer))]
        public int[] career_order;

        [Length(3, 3)]
        public string[] layer_career;

        [Length(3, 3)]
        public string[] trigger_career;

        [Length(3, 3)]
        public string[] trigger_head_male;

        [Length(6, 6)]
        public string[] trigger_to_carrer;

        [Length(3, 3)]
        public string[] trigger_head_female;

        [Length(3, 3)]
        public string[] trigger_confirm_male;

        [Length(3, 3)]
        public string[] trigger_confirm_female;

        public Anim.Config.Color rim_color;
        public Anim.Config.Color correction_color;
        public BloomParameter bloom_career;
        public BloomParameter bloom_appearance;
    }

    [Serializable]
    [XmlType("confbloom")]
    public class BloomParameter
    {
        public float thread;
        public float low_angle;
        public float high_angle;
        public string bloom_shader;
        public float character_light_scale;
    }
}
