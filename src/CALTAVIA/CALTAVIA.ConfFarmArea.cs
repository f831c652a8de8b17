/*
 * Configures one farm area read from XML. It holds an ID and a localized name, and refers to the
 * previous area, a dungeon and a robot. It also holds the moogle's model, sayings and head sprite,
 * the assistants that can help, the farm items, and the periodic random-drop award table. Nested
 * classes describe awards, farm items with hero fragment extras by star, assistants with unlock
 * conditions and benefit kinds, and the moogle model. GetAssistant is the only behaviour: it looks
 * up an assistant by assistant id.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName = "farmarea")]
    public class ConfFarmArea {
        /// <summary>
        /// One random-drop award line: a required roll count, a maximum roll count, a roll weight,
        /// and the ConfRandomDropAward id it refers to.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "farmaward")]
        public class ConfFarmAward {
            public int must_rand_times;
            public int max_rand_times;
            public int rand_weight;
            [RefID(dict = typeof(ConfRandomDropAward))]
            public int drop_id;
        }

        [Serializable]
        [XmlType(TypeName = "farmherofragment")]
        public class ConfFarmHeroFragment {
            public int hero_min_star;
            public int hero_extra_fragments;
        }

        /// <summary>
        /// One farm item: duration, award coefficient, hero fragment drop, a cost, worm count and
        /// worm_up_float, and extra fragments keyed by minimum hero star.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "farmitem")]
        public class ConfFarmItem {
            public int duration;
            public int awards_coef;
            public int hero_fragments_drop;
            public ConfCost cost;
            public int worm_count;
            public int worm_up_float;
            public ConfFarmHeroFragment[] hero_star_fragments;
        }

        /// <summary>
        /// An assistant: unlock condition type and value, robot and dungeon ids, a benefit and its
        /// FarmAssistantType, and optional drop ids, critical probability, enable costs and extra
        /// awards.
        /// </summary>
        [Serializable]
        [XmlType(TypeName = "farmassistant")]
        public class ConfFarmAssistant {
            public int assistant_id;
            public AssistantConditionType condition_type;
            public int condition_value;
            public int robot_id;
            public int hiden_dundeon_id;
            public int show_dundeon_id;
            public FarmAssistantType type;
            public int benefit;
            [Sprite]
            public String icon;

            [RefID(dict = typeof(ConfRandomDropAward))]
            [Optional]
            public int[] benefit_items;

            [Optional]
            public int critical_probability;

            [Optional]
            public ConfCost[] enable_costs;

            [Locale]
            public string desc;

            [Locale]
            public string name;

            [Optional]
            public ConfFarmAward[] extra_awards;

            [Optional]
            public int[] extra_hero_fragments;
        }

        [Serializable]
        [XmlType(TypeName = "mooglemodel")]
        public class ConfMoogleModel
        {
            [Bundle]
            public string model_path;
            public float physicsHeight;
            public float physicsRadius;
            public float scale_in_ui;
            public string moogle_explore;
            public string moogle_rewards;
            public string moogle_needhelp;
            public string moogle_thanks;
        }

        /// <summary>
        /// Kind of requirement that condition_value is read against: VIP level, player level or a
        /// finished dungeon.
        /// </summary>
        public enum AssistantConditionType {
            ACT_VIP_LEVEL,
            ACT_PLAYER_LEVEL,
            ACT_DUNGEON_FINISH,
        }


        public enum FarmAssistantType {
            FAT_COST,   // 成本减免 此时cost表示floatTime(秒)
            FAT_AWARDS, // 额外产出 此时cost表示加成百分比
            FAT_AWARDS_CRITICAL, // 额外产出爆炸几率 此时cost表示概率 百分比
        }

        [ID]
        public int id;

        [Locale]
        public string area_name;

        /// <summary>
        /// Refers to another ConfFarmArea by id, linking this area to the one before it.
        /// </summary>
        [RefID(dict = typeof(ConfFarmArea))]
        public int pre_area_id;

        [Bundle]
        public string moogle_path;

        [Optional]
        [Locale]
        public string[] moogle_say;

        [Locale]
        public string moogle_name;

        [RefID(dict = typeof(ConfDungeon))]
        public int dungeon_id;

        [RefID(dict = typeof(ConfRobotMain))]
        public int robot_id;

        public ConfFarmAssistant[] assistants;

        /// <summary>
        /// Annotated Length(3, 3), which gives the same bound at both ends.
        /// </summary>
        [Length(3, 3)]
        public ConfFarmItem[] farm_items;

        public int award_interval;
        public ConfFarmAward[] awards;

        public ConfMoogleModel moogle_model;

        [Sprite]
        public string moogle_head;

        public string AreaName { get { return Locale.L(area_name); } }

        /// <summary>
        /// Scans assistants in array order and returns the first entry whose assistant_id matches,
        /// so with duplicate ids the later entries are never returned. When nothing matches it
        /// returns null, which callers must check.
        /// </summary>
        public ConfFarmAssistant GetAssistant(int assistantId)
        {
            foreach (var item in assistants)
            {
                if (item.assistant_id == assistantId)   return item;
            }

            return null;
        }
    }
}
