/*
 * Hero config row extending CharacterPresent. It holds names, grade and star reference lists,
 * combat tuning, dialogues, poses, body sizes and several skill-slot arrays. Every skill-id getter
 * goes through CreateSkillIds. When star is int.MaxValue it returns every id in the array;
 * otherwise it feeds each slot, in array order, through FilterActiveSkillData, where a later skill
 * can replace an earlier one in the same positive slot index. The is_for_ui flag decides whether
 * still-locked slots appear. Other properties resolve text through Locale.L and look up
 * ConfHeroStar, ConfSkill and ConfHeroRelation rows through Config.Get on every read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlTypeAttribute("hero")]
    public class ConfHero : CharacterPresent
    {
        /// <summary>
        /// A skill reference plus the star at which it unlocks and the slot it competes for.
        /// </summary>
        [Serializable]
        [XmlTypeAttribute("skill_slot")]
        public class SkillSlot
        {
            [RefID(dict = typeof(ConfSkill))]
            public int id;

            // 解锁星级
            [Optional]
            public int unlockStar;

            // 技能槽位索引
            public int slotIndex = -1;
        }

        [Serializable]
        [XmlTypeAttribute("captain_skill")]
        public class CaptainSkill
        {
            [RefID(dict = typeof(ConfSkill))]
            public int id;

            // 解锁品阶
            public int unlockGrade;
        }

        public class SuperWeaponSkill
        {
            /// <summary>
            /// Unlike the other skill references, this RefID sets ignoreZero to false.
            /// </summary>
            [RefID(dict = typeof(ConfSkill), ignoreZero = false)]
            public int id;
            // 解锁品阶
            public int unlockGrade;
        }

        public class HeroRelationGroup
        {
            [RefID(dict = typeof(ConfHeroRelation))]
            public int[] hero_link_ids;

            /// <summary>
            /// Only the first relation id gives the name. A null or empty array, or a missing first
            /// row, yields an empty string.
            /// </summary>
            public string GetRelationGroupName()
            {
                if (hero_link_ids != null && hero_link_ids.Length != 0)
                {
                    var confHeroRelation = Config.Get<ConfHeroRelation>(hero_link_ids[0]);
                    if (confHeroRelation != null)
                        return Locale.L(confHeroRelation.name);
                }
                return string.Empty;
            }
        }

        [LocaleAttribute]
        public string alias_name;

        [LocaleAttribute]
        public string name;

        [LocaleAttribute]
        public string english_name;

        [Min(1)]
        public int init_level;

        [LocaleAttribute]
        public string desc1;

        [RefID(dict = typeof(ConfHeroGrade))]
        public int[] hero_grade_ids;

        /// <summary>
        /// Index 0 serves InitQualification, and later indices are read by up-star count in
        /// GetQualificationByUpStar and GetHeroStarConf.
        /// </summary>
        [RefID(dict = typeof(ConfHeroStar))]
        public int[] hero_star_ids;

        public HeroRelationGroup[] hero_link_groups;

        [Sprite(ignorEmpty = true)]
        public string quality_bg_1;

        [Sprite(ignorEmpty = true)]
        public string quality_bg_2;

        [Sprite(ignorEmpty = true)]
        public string quality_bg_3;

        public int hero_element;

        /// <summary>
        /// HasDestiny treats any positive value as having a destiny hero.
        /// </summary>
        [RefID(dict = typeof(ConfHero))]
        public int destiny_hero_id;

        [Optional]
        [RefID(dict = typeof(ConfSkill))]
        public int[] destiny_passive_skills;

        public string victory_action;
        public string weak_action;

        [Required]
        public string demo_stand_action;

        [Required]
        public string demo_selection_action;

        public FFVector3 hh_hit_offset;
        public FFVector3 hh_center_offset;
        public FFVector3 hh_head_offset;
        public float titleHeight;
        public float damageNumShowHeight;
        public float viewFieldRadius;
        public float viewFieldDegree;

        [RefID(dict = typeof(ConfSkill))]
        public int[] attack_sections;

        [RefID(dict = typeof(ConfSkill))]
        public int switch_skill;

        public float[] attack_wait_time_min;
        public float[] attack_wait_time_max;

        [RefID(dict = typeof(ConfItem))]
        public int to_fragment_id_if_overlap;

        public float attack_distance_min;
        public float attack_distance_max;
        public float withdraw_distance;
        public int withdraw_dialog_id;
        public string entrance_voice;
        public string leave_voice;
        public HeroFeatureType feature;

        [RefID(dict = typeof(ConfDialogue))]
        public int prompt_dialogue_id;

        public int prompt_priority;
        public float hurt_rate;
        public int dead_drop_rage;

        [Optional]
        public int robotAttrId;

        public int auto_fight_camera_weight;

        [Optional]
        [RefID(dict = typeof(ConfObtainWay))]
        public int[] obtain_way_ids;

        public int hatred;
        public float run_away_from_enemy_longest_time;
        public string selection_voice;
        public bool can_shift;
        public HeroAttackType attack_type;
        public float position_in_team;
        public float individual_dps;
        public float team_dps;
        public float leader_dps_increase_ratio;

        [RefID(dict = typeof(ConfDialogue))]
        public int[] enter_fight_dialogues;

        public float enter_fight_dialogue_probability;

        [RefID(dict = typeof(ConfDialogue))]
        public int[] stay_fight_dialogues;

        public float stay_fight_dialogue_probability;

        [RefID(dict = typeof(ConfDialogue))]
        public int[] exit_fight_dialogues;

        public float exit_fight_dialogue_probability;

        /// <summary>
        /// InitQuality and InitStar both derive from this value, so it sets the colour of
        /// NameWithColor as well.
        /// </summary>
        public int init_star;

        [RefID(dict = typeof(Anim.Config.AnimTemplate))]
        public int mvp_animId;

        [Optional]
        [RefID(dict = typeof(Anim.Config.AnimTemplate))]
        public int get_anim_id;

        [LocaleAttribute]
        [Optional]
        public string get_desc;

        [Required]
        public SkillSlot ulti_skill;

        [Required]
        public SkillSlot roll_skill;

        [Required]
        public SkillSlot[] cast_skills;

        [Optional]
        public SkillSlot[] innate_skills;

        [Optional]
        public SkillSlot[] leader_skills;

        [Optional]
        public SkillSlot[] attribute_skills;

        [Optional]
        public SkillSlot[] captain_leader_skills;

        [Optional]
        public CaptainSkill[] captain_skills;

        [Optional]
        [LuaConf(true)]
        public int superweapon_id;

        [Optional]
        [LuaConf(false)]
        public SuperWeaponSkill[] superweapon_skills;

        [Optional]
        public string sit_to_pose;

        [Optional]
        public string top_arena_sit_Pose;

        [Optional]
        public string stand_pose;

        [Optional]
        public string courtesan_pose;

        public int main_city_display_priority;

        [Optional]
        [RefID(dict = typeof(ConfFeature))]
        [LuaConf(false)]
        public int superWeaponFeatureId;

        [RefID(dict = typeof(ConfHero))]
        public int link_hero_id;

        public float physicsRadius = 0.3f;
        public float hitBoxRadius = 0.3f;
        public float visualRadius = 0.3f;
        public float physicsHeight = 2f;
        public float bloodBarLength = 1f;
        public int bloodBarMarkCount = 2;
        public float physicsRadius_pvp = 0.3f;
        public float hitBoxRadius_pvp = 0.3f;
        public float physicsHeight_pvp = 2f;
        public float weak_shield = 0f;
        public float weak_shield_recover_per_second = 0f;
        public float strong_shield = 0f;
        public float strong_shield_recover_per_second = 0f;
        public float quality_induced_fightpower_factor = 1f;

        [Optional]
        public bool is_fashion = false;

        /// <summary>
        /// The icon comes from heroconst using both the feature type and the element, so heroes
        /// with the same feature but different elements can get different icons.
        /// </summary>
        public string feature_icon_sprite
        {
            get { return Config.heroconst.GetHeroFeatureTypeIcon(feature, hero_element); }
        }

        #region skills

        public int UltiSkillId
        {
            // Yields 0 when the slot object is absent, and the same holds for RollSkillId.
            get { return ulti_skill != null ? ulti_skill.id : 0; }
        }

        public int RollSkillId
        {
            get { return roll_skill != null ? roll_skill.id : 0; }
        }

        /// <summary>
        /// The cast and innate getters pass is_for_ui false, which drops locked slots. The leader,
        /// captain leader and attribute getters keep the default true, so a locked slot still shows
        /// when no skill with its slot index is in the list yet.
        /// </summary>
        public int[] GetCastSkillIds(int star)
        {
            return CreateSkillIds(cast_skills, star, false);
        }

        public int[] GetAllCastSkillIds()
        {
            // int.MaxValue skips filtering entirely, so every id returns in array order, with
            // several per slot index if the data has them.
            return CreateSkillIds(cast_skills, int.MaxValue, true);
        }

        public int[] GetInnateSkillIds(int star)
        {
            return CreateSkillIds(innate_skills, star, false);
        }

        public int[] GetAllInnateSkillIds()
        {
            return CreateSkillIds(innate_skills, int.MaxValue, true);
        }

        public int[] GetLeaderSkillIds(int star)
        {
            return CreateSkillIds(leader_skills, star);
        }

        public int[] GetCaptainLeaderSkillIds(int star)
        {
            return CreateSkillIds(captain_leader_skills, star);
        }

        public int[] GetAttributeSkillIds(int star)
        {
            return CreateSkillIds(attribute_skills, star);
        }

        private int[] CreateSkillIds(SkillSlot[] skills, int star, bool is_for_ui = true)
        {
            // A null array counts as empty and yields a zero-length array.
            int count = skills != null ? skills.Length : 0;
            using (var tempList = TempList<int>.Alloc())
            {
                // A caller passing a real star of int.MaxValue would also take this unfiltered
                // path.
                if (star == int.MaxValue)
                {
                    for (int i = 0; i < count; ++i)
                        tempList.Add(skills[i].id);
                }
                else
                {
                    var activeSkills = TempList<SkillSlot>.Alloc();
                    for (int i = 0; i < count; ++i)
                    {
                        var skill = skills[i];
                        // Slots are merged in array order, so a slot can only replace an entry
                        // added before it, and the result depends on how the data orders its
                        // slots.
                        FilterActiveSkillData(activeSkills, skill, star, is_for_ui);
                    }

                    foreach (var skill in activeSkills)
                    {
                        // Ids follow activeSkills order, and a replaced entry keeps the position
                        // of the one it replaced.
                        tempList.Add(skill.id);
                    }
                }
                // ToArray runs inside the using block, while tempList is still alive.
                return tempList.ToArray();
            }
        }

        /// <summary>
        /// Merges one slot into the list under three rules. Non-slot skills are always added. A
        /// locked slot is added only in UI mode and only if its slot index is not yet present. An
        /// unlocked slot replaces a same-index entry with an unlockStar no higher than its own, or
        /// else is appended.
        /// </summary>
        [NoToLua]
        public static void FilterActiveSkillData(IList<SkillSlot> list, SkillSlot slot, int star, bool is_for_ui = true)
        {
            // 通用技能(非技能槽技能)，直接添加
            if (slot.slotIndex <= 0)
            {
                // This applies to slotIndex 0 or the default -1. There is no star check and no
                // duplicate check, so the same id can appear twice.
                list.Add(slot);
                return;
            }

            // num is taken before any change to the list, and both loops below finish before the
            // list is modified.
            int num = list.Count;

            // 检查解锁星级
            if (star < slot.unlockStar)
            {
                // Example: star 2, a slot with unlockStar 3 and slotIndex 1, and an empty list.
                // The slot is added in UI mode and skipped when is_for_ui is false.
                if (is_for_ui)
                {
                    for (int k = 0; k < num; k++)
                    {
                        var temp = list[k];
                        if (slot.slotIndex == temp.slotIndex) return;
                    }
                    list.Add(slot);
                }
                return;
            }

            int index = -1;
            // Example: the list holds slot index 1 at unlockStar 1, and a new slot index 1 at
            // unlockStar 3 arrives with star 4, so the entry is replaced. If the existing entry
            // has the higher unlockStar, nothing matches and the new slot is appended, leaving two
            // entries for that slot index.
            for (int j = 0; j < num; j++)
            {
                var temp = list[j];

                var isTheSameSlotIndex = (slot.slotIndex == temp.slotIndex);
                var isActivedSkill = (slot.unlockStar >= temp.unlockStar);
                if (isTheSameSlotIndex && isActivedSkill)
                {
                    index = j;
                    break;
                }
            }
            // 槽位未填充
            if (index < 0)
            {
                list.Add(slot);
            }
            // 槽位已填充，但新星级更高，这里覆盖同槽位的低级技能
            else
            {
                // The replacement happens in place, so the list keeps its order.
                list[index] = slot;
            }
        }
        #endregion

        public string NameWithColor
        {
            // The quality used for colouring comes from init_star through InitQuality, not from
            // any current star.
            get { return QualityColorTool.GetColoredStrFromLocaleAndQuality(name, InitQuality); }
        }

        public string Name { get { return Locale.L(name); } }

        public string AliasName { get { return Locale.L(alias_name); } }

        public string Description1 { get { return Locale.L(desc1); } }

        public bool HasDestiny { get { return destiny_hero_id > 0; } }

        public int InitialLeaderSkillId
        {
            get
            {
                // Only the first leader slot counts. With none, 0 is passed on to
                // InitialLeaderSkillConf's lookup.
                if (leader_skills == null || leader_skills.Length == 0) return 0;
                else return leader_skills[0].id;
            }
        }

        public ConfSkill InitialLeaderSkillConf
        {
            get { return Config.Get<ConfSkill>(InitialLeaderSkillId, false); }
        }

        public int CaptainLeaderSkillId
        {
            get
            {
                // As with the leader skill, only the first entry is used, and 0 means none.
                if (captain_leader_skills == null || captain_leader_skills.Length == 0) return 0;
                else
                    return captain_leader_skills[0].id;
            }
        }

        public ConfSkill CaptainLeaderSkillConf
        {
            get { return Config.Get<ConfSkill>(CaptainLeaderSkillId, false); }
        }

        public int InitQuality
        {
            // Quality is derived from init_star by heroconst, not stored on the row.
            get { return Config.heroconst.GetHeroQualityByStar(init_star); }
        }

        public int InitStar
        {
            get { return init_star; }
        }

        public int InitQualification
        {
            get
            {
                // Falls back to 1 when there are no star ids or the first ConfHeroStar row is
                // missing.
                if (hero_star_ids != null && hero_star_ids.Length != 0)
                {
                    var starConf = Config.Get<ConfHeroStar>(hero_star_ids[0]);
                    if (starConf != null)
                        return starConf.qualification;
                }
                return 1;
            }
        }

        public bool IsFashion
        {
            get { return is_fashion; }
        }

        public int GetQualificationByUpStar(int upStars)
        {
            // upStars indexes hero_star_ids directly. With 3 entries, upStars 0 matches
            // InitQualification, while upStars 3 or -1 is out of range and gives 1.
            if (hero_star_ids != null && hero_star_ids.Length > upStars && upStars >= 0)
            {
                var starConf = Config.Get<ConfHeroStar>(hero_star_ids[upStars]);
                if (starConf != null)
                    return starConf.qualification;
            }
            return 1;
        }

        public ConfHeroStar GetHeroStarConf(int starInc)
        {
            // Out-of-range or negative input gives null, not a fallback row.
            if (hero_star_ids != null && starInc >= 0 && hero_star_ids.Length > starInc)
            {
                return Config.Get<ConfHeroStar>(hero_star_ids[starInc]);
            }
            return null;
        }

        /// <summary>
        /// Any positive get_anim_id counts. The field is Optional, so an omitted one stays 0 and
        /// reads as false.
        /// </summary>
        public bool HasGetAnimation { get { return get_anim_id > 0; } }

        /// <summary>
        /// True whenever link_hero_id differs from the inherited id, including a link_hero_id of 0
        /// on a hero with a nonzero id.
        /// </summary>
        public bool IsAugiteHero { get { return id != link_hero_id; } }
    }
}
