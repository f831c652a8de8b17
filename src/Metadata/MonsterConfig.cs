/*
 * Defines monster configuration data: behaviour settings, hit-response settings, HP-range and
 * skill dialog entries, death animation settings, and the monster, affix-monster and presentation
 * template types. A MonsterTemplate does not carry its presentation or AI data directly. Its
 * logicId points to a MonsterLogicTemplate, and NPCTemplate's Present and AIInfo properties read
 * that template's presentId and aiInfo. Resistance settings are embedded in each MonsterTemplate
 * with defaults. Apart from field initializers, the types here hold no logic.
 */
using System;
using UnityEngine;
using CALTAVIA;

namespace Metadata
{
    [Serializable]
    public class MonsterLogicTemplate: Template
    {
        /// <summary>
        /// NPCTemplate.Present reads this id when a MonsterTemplate's logicId resolves to this
        /// template, and caches the presentation it finds.
        /// </summary>
        [RefID(dict = typeof(NPCPresentTemplate))]
        public int presentId;

        public float idleTime;

        public int hatred;

        /// <summary>
        /// Starts as a new instance, so a template built without data for this field still has a
        /// non-null aiInfo. NPCTemplate.AIInfo returns this reference itself, not a copy, for any
        /// monster whose logicId resolves here.
        /// </summary>
        [Optional]
        public NPCAIInfo aiInfo = new NPCAIInfo();

        [RefID(dict=typeof(ConfSkill))]
        public int[] attackSections;

        [RefID(dict=typeof(ConfSkill))]
        public int[] skillList;

        [RefID(dict = typeof(ConfSkill))]
        public int[] passiveSkills;

        [Optional]
        public bool enable_skill_play_animation;

        [Optional]
        public bool hasWeakness = false;
        [Optional]
        public float weaknessMaxHurt = 0;
        [Optional]
        public float weaknessExtraHurt = 0;
        [Optional]
        public float weaknessHurtFactor = 0;
        [Optional]
        public float weaknessDizzyTime = 0;
        [Optional]
        public float weaknessHPRadio = 1.0f;        //0.0~1.0之间的数字，表示血量降到最大生命值的比例，crai使用

        [RefID(dict=typeof(ConfLootItem))]
        [Optional]
        public int lootId;

        /// <summary>
        /// 若为0，则使用原配的移动速度值
        /// </summary>
        [Optional]
        public float move_speed;

        [Optional]
        public int element_type;
    }


    /// <summary>
    /// With its defaults, every control flag is true, beat_back_factor is 1.0 and each elemental
    /// resist rate is 0.0. A monster whose data leaves these fields out is therefore open to every
    /// listed effect and resists no elemental damage.
    /// </summary>
    [Serializable]
    public class MonsterResistanceData
    {
        [Optional]
        public bool can_be_push = true;             // 是否可以被强制位移：击飞、击退
        [Optional]
        public bool can_be_fly = true;              // 是否可以被击飞
        public bool beat_back_damping = true;       // 是否可以被受击硬直减速
        public float beat_back_factor = 1.0f;       // 受击减速因子,范围限制在0.0~1.0
        public bool ouch_when_move = true;          // 受击时是否改变怪物朝向
        [Optional]
        public bool can_be_freeze = true;           // 是否可以被冻结
        [Optional]
        public bool can_be_dizzy = true;            // 是否可以被晕眩
        [Optional]
        public bool can_be_taunt = true;            // 是否可以被嘲讽
        [Optional]
        public bool can_be_fear = true;             // 是否可以被恐惧
        [Optional]
        public bool can_be_attract = true;          // 是否可以被吸引
        // 以下属性的取值范围是[0.0f, 1.0f]
        [Optional]
        public float resist_fire_damage_rate = 0.0f;
        [Optional]
        public float resist_ice_damage_rate = 0.0f;
        [Optional]
        public float resist_nature_damage_rate = 0.0f;
        [Optional]
        public float resist_demon_damage_rate = 0.0f;
    }

    /// <summary>
    /// One HP band with its own dialog settings; MonsterTemplate.hpRelatedDialogs holds an array of
    /// these.
    /// </summary>
    [Serializable]
    public class HPRangeConfig
    {
        public float upper;
        public float lower;
        public float showDialogCoolTime;
        [Optional]
        [RefID(dict = typeof(ConfDialogue))]
        public int dialogID;
        public int showDialogCount;
    }

    /// <summary>
    /// Ties a dialog to a skill; MonsterTemplate.skillDialogs holds an array of these.
    /// </summary>
    [Serializable]
    public class SkillDialog
    {
        [RefID(dict=typeof(CALTAVIA.ConfSkill))]
        public int skillID;
        public float showDialogChance;
        [RefID(dict = typeof(CALTAVIA.ConfDialogue))]
        public int dialogID;
        public int showDialogCount;
    }

    [Serializable]
    public class DeathWhisper
    {
        [RefID(dict = typeof(Anim.Config.AnimTemplate))]
        public int animationId;
        public int animationPriority;
    }

    /// <summary>
    /// Extends NPCTemplate with health-bar, dialog, drop and hit-response settings. The
    /// presentation and AI data come through logicId. If that id resolves to no
    /// MonsterLogicTemplate, NPCTemplate.Present stays null and PresentId is 0. The resistance
    /// field starts as a default MonsterResistanceData, so it is non-null unless data replaces it.
    /// </summary>
    [Serializable]
    public class MonsterTemplate: NPCTemplate
    {
        /// <summary>
        /// 是否显示血条
        /// </summary>
        public bool showBloodBar;

        /// <summary>
        /// 是否显示能量护盾值
        /// </summary>
        public bool showShieldBar;

        /// <summary>
        /// 血条条数
        /// </summary>
        public int hpBarCount;

        /// <summary>
        /// 演出相关技能说话
        /// </summary>
        [Optional]
        public SkillDialog[] skillDialogs;

        /// <summary>
        /// 是否显示敌方标记
        /// </summary>
        public bool showMark;

        /// <summary>
        /// 显示标记距离
        /// </summary>
        public float showMarkDistance;

        /// <summary>
        /// Each show chance is paired with the id array that follows it; born, dead and in-fight
        /// dialogs each have their own pair.
        /// </summary>
        [Optional]
        public float showBornDialogChance;
        [Optional]
        [RefID(dict=typeof(CALTAVIA.ConfDialogue))]
        public int[] bornDialogIDs;
        [Optional]
        public float showDeadDialogChance;
        [Optional]
        [RefID(dict=typeof(CALTAVIA.ConfDialogue))]
        public int[] deadDialogIDs;

        [Optional]
        public float showInFightDialogChance;
        [Optional]
        [RefID(dict=typeof(CALTAVIA.ConfDialogue))]
        public int[] inFightDialogIDs;

        [Optional]
        public HPRangeConfig[] hpRelatedDialogs;

        /// <summary>
        /// 进入野外时显示提示
        /// </summary>
        public bool showEnterFightNotice;

        /// <summary>
        /// 是否显示BOSS提示
        /// </summary>
        public MonsterNoticeType noticeType;

        /// <summary>
        /// 从服务器获取掉落物的掉落组
        /// </summary>
        [Optional]
        [RefID(dict=typeof(CALTAVIA.ConfMultiDrop))]
        public int multi_drop_id;

        /// <summary>
        /// 从服务器获取掉落物的掉落组,掉落列表与归属玩家匹配
        /// </summary>
        [Optional]
        [RefID(dict=typeof(CALTAVIA.ConfMultiGroupDrop))]
        public int multi_group_drop_id;

        /// <summary>
        /// 从服务器获取掉落物的掉落组, 生成副本内货币掉落物
        /// </summary>
        [Optional]
        [RefID(dict = typeof(CALTAVIA.ConfDungeonMoneyDrop))]
        public int dungeon_money_drop_id;

        /// <summary>
        /// 怒气掉落
        /// </summary>
        public int rage_drop;

        /// <summary>
        /// 怪物逻辑类型ID
        /// </summary>
        [Optional]
        [RefID(dict=typeof(MonsterLogicTemplate))]
        public int logicId;

        /// <summary>
        /// 死亡钟绳嘶吼
        /// </summary>
        [Optional]
        public DeathWhisper deathWhisper;

        /// <summary>
        /// 怪物是否会通过SimpleMob.SummonMob()召唤出来
        /// </summary>
        [Optional]
        public bool summoned;

        /// <summary>
        /// 受击相关属性配置
        /// </summary>
        public MonsterResistanceData resistance = new MonsterResistanceData();

        /// <summary>
        /// 受击效果类型
        /// </summary>
        [Optional]
        public int[] resistanceEffectType = new int[] { };
    }

    /// <summary>
    /// Inherits all monster fields, including logicId. NPCTemplate.BuildNpcPresentToNPCId skips
    /// instances of this type, so an affix variant is never the NPC id returned for its
    /// presentation id.
    /// </summary>
    [Serializable]
    public class AffixMonsterTemplate : MonsterTemplate
    {
        /// <summary>
        /// 副本中刷出精英怪概率
        /// 怪物做随机数确定是否替换为精英怪
        /// </summary>
        public float affixMonsterChance;

        [RefID(dict = typeof(ConfAffixSkillDB))]
        public int[] affixSkillDBID;
    }

    /// <summary>
    /// Adds no members, so it can be used wherever an NPCPresentTemplate is expected.
    /// </summary>
    [Serializable]
    public class MonsterPresentTemplate: NPCPresentTemplate
    {
    }
}
