/*
 * Models a skill as read from XML, together with the condition records it nests.
 * CaptainEffectUnlockCondtion decides whether a hero's captain effect is unlocked or shown, and
 * for non-main heroes it asks the CaptainMan instance. TroopElementCondition and
 * TroopHeroCondition pair element counts or hero ids with an attribute factor. ConfSkill keeps
 * per-level SkillCommonData in skill_datas, which GetSkillCommonData indexes by clamped level, and
 * maps skill type and damage attribute to locale keys for display. GetEffectDataListID returns a
 * configured effect list id or derives one from the skill id.
 */
using System.Xml.Serialization;
using CALTAVIA;

namespace CALTAVIA
{
    /// <summary>
    /// Unlock rule for a hero's captain effect: the main hero is judged by star level, and any
    /// other hero by captain grade from CaptainMan.
    /// </summary>
    [System.Serializable]
    [XmlType("captain_effect_unlock_condition")]
    public class CaptainEffectUnlockCondtion
    {
        public int hero_star_level;
        public int HeroStarLevel         {            get             {                return hero_star_level;            }        }
        /// <summary>
        /// Defaults to -1, so when unset, any captain grade of 0 or more passes both IsUnlock and
        /// IsVisible. hero_star_level has no initializer and starts at 0.
        /// </summary>
        public int captain_grade = -1;
        public int CaptainGrade         {            get             {                return captain_grade;            }        }

        /// <summary>
        /// For the main hero, a negative Star gives false; otherwise the result is Star &gt;=
        /// hero_star_level. For other heroes, the grade comes from the CaptainMan instance by
        /// cfgId: a negative grade gives false, otherwise the result is grade &gt;= captain_grade.
        /// For example, with captain_grade 3, grades 2 and -1 fail and grade 3 passes.
        /// </summary>
        public bool IsUnlock(DataHero hero)
        {
            if (hero.IsMainHero)
            {
                int ownStarLevel = hero.Star;
                if (ownStarLevel < 0) return false;
                return ownStarLevel >= HeroStarLevel;
            }
            //非主角
            int ownGrade = Bean<CaptainMan>.Instance.GetCaptainGrade(hero.cfgId);
            if (ownGrade < 0) return false;
            return (ownGrade >= CaptainGrade);
        }

        /// <summary>
        /// Looser than IsUnlock. The main hero is always visible. Other heroes compare the maximum
        /// configured captain grade, not the current one, against captain_grade with no negative
        /// check, so with the default -1 a returned -1 still counts as visible.
        /// </summary>
        public bool IsVisible(DataHero hero)
        {
            if (hero.IsMainHero) { return true; }
            int confGrade = Bean<CaptainMan>.Instance.GetCaptainConfMaxGrade(hero.cfgId);
            return (confGrade >= CaptainGrade);
        }
    }
    [System.Serializable]
    [XmlType("element_pair")]
    public class ElementConditionPair
    {
        public HeroElement element;
        public int count;
    }
    [System.Serializable]
    [XmlType("element_condition")]
    public class TroopElementCondition
    {
        public bool and_opreation;
        public ElementConditionPair[] pairs;//条件
        public double attribute_factor;     //满足条件时，效果生效系数attribute_factor
    }
    [System.Serializable]
    [XmlType("hero_condition")]
    public class TroopHeroCondition
    {
        public bool and_opreation;
        [RefID(dict = typeof(ConfHero))]
        public int[] hero_ids;//条件
        public double attribute_factor;     //满足条件时，效果生效系数attribute_factor
    }
    [System.Serializable]
    [XmlType("skill")]
    public class ConfSkill
    {
        [ID]
        public int id;

        [Locale,Optional]
        public string name;

        [Locale,Optional]
        public string destiny_name;

        [Sprite(ignorEmpty = true),Optional]
        public string icon_path;

        [Locale,Optional]
        public string desc;

        [Locale,Optional]
        public string short_desc;

        [Locale,Optional]
        public string levelup_desc;

        [Locale,Optional]
        public string destiny_desc;

        [Locale,Optional]
        public string captain_effect_desc;

        [Locale,Optional]
        public string super_weapon_desc;

        [Locale,Optional]
        public string comment;

        /// <summary>
        /// Starts as None, which SkillTypeName maps to an empty string.
        /// </summary>
        public SkillType skill_type = SkillType.None;

        [Optional]
        public bool can_level_up = true;

        [Optional]
        public bool cancel_hit = false;

        public float destiny_base_coe;
        public float destiny_buff_coe;

        /// <summary>
        /// No initializer, so this double starts at 0, unlike the 1.0 defaults of the damage rate
        /// fields further down.
        /// </summary>
        [Optional]
        public double default_attribute_factor;

        //技能伤害相关参数
        public DamageType DamageType = DamageType.PHYSICAL;
        public DamageAttribute DamageAttribute = DamageAttribute.NONE;

        [Optional]
        public float DamageRage = 0;

        [Optional]
        public float VampirismParam = 1;
        [Optional]
        public float VampirismMaxValue = -1;

        [Optional]
        public bool IsHealSkill = false;

        [Optional]
        public DeathPosture DeathPosture = DeathPosture.None;

        [Optional]
        public bool IsShowCoolTime = true;

        /// <summary>
        /// 技能最大等级,Lv.
        /// </summary>
        public int max_level;

        /// <summary>
        /// One entry per level, ordered by position: GetSkillCommonData reads skill_datas[level -
        /// 1], so entry 0 serves level 1.
        /// </summary>
        public SkillCommonData[] skill_datas;

        public int damageDampingEffectListID;
        /// <summary>
        /// 提示英雄的类型
        /// </summary>
        [Optional]
        public HeroFeatureType prompt_hero_type;

        /// <summary>
        /// 是否默认被动技能
        /// </summary>
        [Optional]
        public bool is_roll_skill = false;

        /// <summary>
        /// 对幻影buff无效
        /// </summary>
        [Optional]
        public bool ignore_buff_for_shadows = false;

        /// <summary>
        /// 是否在战场右侧显示，如果为true，则前端技能显示区域不为空，技能名称为InnateSkill.xml中的name，即基类的name
        /// </summary>
        [Optional]
        public bool GainUI = false;

        /// <summary>
        /// 是否受攻击速度影响(作用到客户端动作和特效相关的表现)
        /// </summary>
        [Optional]
        public bool UseAttackSpeed = false;

        /// <summary>
        /// 是否受施法速度影响(作用到客户端动作和特效相关的表现)
        /// </summary>
        [Optional]
        public bool UseCastSpeed = false;

        /// <summary>
        /// 是否受普通攻击伤害率影响(不作用到运行逻辑)
        /// </summary>
        [Optional]
        public bool UseNormalAttackDamageRate = false;
        /// <summary>
        /// 是否受施法攻击伤害率影响(不作用到运行逻辑)
        /// </summary>
        [Optional]
        public bool UseSkillDamageRate = false;
        /// <summary>
        /// 是否受必杀伤害率影响(不作用到运行逻辑)
        /// </summary>
        [Optional]
        public bool UseUltimateDamageRate = false;

        /// <summary>
        /// 升阶升级提升的属性值
        /// </summary>
        [Optional]
        public float promotion_value = 0f;
        /// <summary>
        /// 每次升阶提升的技能威力
        /// </summary>
        [Optional]
        public float skill_power_per_promotion = 0f;

        /// <summary>
        /// 技能数值是否受光环持有者影响
        /// </summary>
        [Optional]
        public bool UseHaloCarrierAttributes = false;

        /// <summary>
        /// 连击信息集合
        /// </summary>
        [Optional]
        public SkillComboInfo[] combo_show_infos;

        /// <summary>
        /// 技能升级描述格式化字符串
        /// </summary>
        [Optional]
        public string levelupAddDesc;

        /// <summary>
        /// 该技能信息里面对应的效果列表id
        /// </summary>
        public int[] EffectDataLists;

        /// <summary>
        /// 船长光环解锁条件
        /// </summary>
        [Optional]
        public CaptainEffectUnlockCondtion captainEffectUnlockCondtion;
        /// <summary>
        /// 羁绊信息
        /// </summary>
        [Optional]
        public TroopElementCondition[] elementConditions;

        [Optional]
        public TroopHeroCondition[] heroConditions;

        /// <summary>
        /// 暂时没用
        /// </summary>
        [Optional,Locale]
        public string basic_description;

        /// <summary>
        /// These start at 100 when unset, while destiny_base_coe and destiny_buff_coe have no
        /// initializer and start at 0.
        /// </summary>
        [Optional]
        public float no_destiny_base_coe = 100;

        [Optional]
        public float no_destiny_buff_coe = 100;


        /// <summary>
        /// Returns null when skill_datas is null. Otherwise it clamps the level to
        /// 1..skill_datas.Length and turns it into a 0-based index, so with 3 entries, level 0
        /// reads entry 0 and level 5 reads entry 2.
        /// </summary>
        public SkillCommonData GetSkillCommonData(int level)
        {
            if (skill_datas == null)
                return null;

            level = FFMathf.Clamp(level, 1, skill_datas.Length);
            // Guards against a non-positive level after the clamp; an empty skill_datas gives an
            // upper bound of 0. In that case it logs the skill id and returns null instead of
            // indexing at -1.
            if (!(level > 0))
            {
                LogMan.Error("＠策划大大，ConfSkill: id = {0}, skill_datas 没有配任何东西的说o((⊙﹏⊙))o.", id);
                return null;
            }
            return skill_datas[level - 1];
        }

        /// <summary>
        /// Each text property below passes its raw field through Locale.L on every read, and the
        /// fields themselves stay untranslated.
        /// </summary>
        public string Name
        {
            get { return Locale.L(name); }
        }

        public string Comment
        {
            get { return Locale.L(comment); }
        }

        public string Description
        {
            get { return Locale.L(desc); }
        }

        public string LevelUpDescription
        {
            get { return Locale.L(levelup_desc); }
        }

        public string ShortDescription
        {
            get { return Locale.L(short_desc); }
        }

        public string DestinyName
        {
            get { return Locale.L(destiny_name); }
        }

        public string CaptainEffectDescription
        {
            get { return Locale.L(captain_effect_desc); }
        }

        public string SuperWeaponDescription
        {
            get { return Locale.L(super_weapon_desc); }
        }

        /// <summary>
        /// Maps five skill types to their locale keys; any other value, including the default None,
        /// yields string.Empty.
        /// </summary>
        public string SkillTypeName
        {
            get
            {
                switch (skill_type)
                {
                    case SkillType.CastSkill: return Locale.L("ui.tip.skill.typename.cast");
                    case SkillType.InnateSkill: return Locale.L("ui.tip.skill.typename.innate");
                    case SkillType.LeaderSkill: return Locale.L("ui.tip.skill.typename.leader");
                    case SkillType.SwitchSkill: return Locale.L("ui.tip.skill.typename.switch");
                    case SkillType.AttributeSkill: return Locale.L("ui.tip.skill.typename.attribute");
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns EffectDataLists[index] when index falls inside a non-empty array. Otherwise it
        /// logs once through LogMan.ErrorOnce and derives skillId * 10 + index; for example,
        /// skillId 1203 and index 2 give 12032. The derived id uses the skillId argument, not this
        /// entry's id field.
        /// </summary>
        public int GetEffectDataListID(int skillId, int index)
        {
            if (EffectDataLists == null || EffectDataLists.Length == 0 || index < 0 || index >= EffectDataLists.Length)
            {
                LogMan.ErrorOnce("技能{0}的第{1}号技能块对应的效果列表无配置！！！使用默认的{2}效果列表", skillId, index, skillId * 10 + index);
                return skillId * 10 + index;
            }
            return EffectDataLists[index];
        }

        /// <summary>
        /// ICE, FIRE, DEMON and NATURE each get their own locale key; NONE and any other value fall
        /// to the none key.
        /// </summary>
        public string DamageAttributeName
        {
            get
            {
                switch (DamageAttribute)
                {
                    case DamageAttribute.ICE: return Locale.L("ui.tip.skill.damage_attribute.ice");
                    case DamageAttribute.FIRE: return Locale.L("ui.tip.skill.damage_attribute.fire");
                    case DamageAttribute.DEMON: return Locale.L("ui.tip.skill.damage_attribute.demon");
                    case DamageAttribute.NATURE: return Locale.L("ui.tip.skill.damage_attribute.nature");
                    default: return Locale.L("ui.tip.skill.damage_attribute.none");
                }
            }
        }

        public float ShieldDamageValue = 0;

        /// <summary>
        /// 船长技能的额外（domain）伤害比
        /// </summary>
        [Optional]
        public float captainSkillDamageRate = 1.0f;

        /// <summary>
        /// 船长buff额外的伤害比例
        /// </summary>
        [Optional]
        public float captainBuffDamageRate = 1.0f;

        /// <summary>
        /// pvp（修罗道）额外的伤害比例
        /// </summary>
        [Optional]
        public float pvpSkillDamageRate = 1.0f;

        /// <summary>
        /// pvp（修罗道）buff额外的伤害比例
        /// </summary>
        [Optional]
        public float pvpBuffDamageRate = 1.0f;

        /// <summary>
        /// 王之试炼额外的伤害比例
        /// </summary>
        [Optional]
        public float topArenaSkillDamageRate = 1.0f;

        /// <summary>
        /// 王之试炼buff额外的伤害比例
        /// </summary>
        [Optional]
        public float topArenaBuffDamageRate = 1.0f;
    }
}
