/*
 * Builds one passive skill at a given level from three lookups keyed by the skill ID: the skill
 * editor table, the ConfSkill config row, and an effect list from EffectDataManager. The
 * constructor and Clone both run ReBuild, which fills those references plus the level-specific
 * common data; the accessors afterwards only read them. Most accessors check that their source was
 * found and fall back to a neutral value (0, false, none, or 1.0 for multipliers), so a skill with
 * incomplete tables still answers queries. IsActive reports whether all four sources were found.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA.Fight
{
    // 被动技能数据定义
    public class PassiveSkillData : ISkillData, ICloneable
    {
        public readonly int ID;
        /// <summary>
        /// Stored exactly as passed to the constructor, which overwrites this initializer. It is
        /// not clamped, so GetLevel can return 0 or a value above the config's max level; clamping
        /// happens only inside ReBuild for the common data lookup.
        /// </summary>
        private readonly int Level = 1;
        /// <summary>
        /// These four references are public and reassigned by every ReBuild call.
        /// </summary>
        public PassiveSkillEditorData data;
        public ConfSkill conf;
        public SkillCommonData commondata;
        public List<EffectData> effectList;

        /// <summary>
        /// ID and Level must be assigned before ReBuild, because every lookup in it is keyed by
        /// them.
        /// </summary>
        public PassiveSkillData(int id, int level)
        {
            ID                  = id;
            Level               = level;
            ReBuild();
        }

        public void ReBuild()
        {
            data                = SkillEditorDataManager.Instance.GetPassiveSkillEditorData(ID);
            conf                = Config.Get<ConfSkill>(ID, true);
            // A local copy is needed because the readonly Level cannot be assigned outside the
            // constructor, and the clamped value is wanted only for the common data.
            int L               = Level;
            int effe            = 0;
            if(conf != null)
            {
                // Clamps the level into 1..max_level. For example, with max_level 5, level 9
                // becomes 5 and level 0 or -2 becomes 1. If max_level is 0 or less, Math.Max still
                // yields 1.
                if(L <= 0)
                    L           = 1;
                else if(L > conf.max_level)
                    L           = Math.Max(1, conf.max_level);

                // The effect list ID is requested with 0 rather than L, so the effect list chosen
                // here does not change with level.
                effe            = conf.GetEffectDataListID(ID, 0);
                effectList      = EffectDataManager.Instance.GetEffectList(effe);
                commondata      = conf.GetSkillCommonData(L);
            }
            else
            {
                // With no config row, commondata and effectList are not assigned. They stay null
                // on a new object, but a clone keeps the references copied from its source. effe
                // stays 0.
                LogMan.ErrorOnce("技能{0}没有刷表的配置！！！", ID);
            }

            // Fallback example: for ID 305 whose configured list 4000 is missing, the lookup is
            // retried with 3050. When effe already equals ID * 10, the same failed lookup would
            // just repeat, so it is skipped. With no config, effe is 0, so the retry also uses
            // 3050.
            if(effectList == null)
            {
                // 临时的填表兼容方式：如果找不到编辑表配置的效果列表，那么
                // 使用技能ID * 10作为效果列表
                if(effe != ID * 10)
                {
                    // The log shows the raw Level, not the clamped L.
                    LogMan.ErrorOnce("被动技能{0}等级{1}效果列表{2}找不到，尝试使用默认的{3}效果列表！！！", ID, Level, effe, ID * 10);
                    effectList  = EffectDataManager.Instance.GetEffectList(ID * 10);
                    effe        = ID * 10;
                }
            }
            // Reached both when the fallback list was also missing and when no retry was
            // attempted.
            if(effectList == null)
            {
                LogMan.ErrorOnce("被动技能{0}等级{1}效果列表{2}找不到！！！", ID, Level, effe);
            }
        }

        /// <summary>
        /// True only when the editor data, config, common data and effect list were all found.
        /// </summary>
        public bool IsActive() => data != null && conf != null && commondata != null && effectList != null;

        public int GetLevel() => Level;
        #region ISkillData
        public virtual object Clone()
        {
            // MemberwiseClone copies every field, including the readonly ID and Level. ReBuild
            // then re-queries the managers, so the clone's references come from the current
            // tables, and the original object is not changed.
            PassiveSkillData clone  = (PassiveSkillData)MemberwiseClone();
            clone.ReBuild();
            return clone;
        }

        public SkillBaseType GetBaseType() => SkillBaseType.PassiveSkill;
        public int GetID() => ID;
        public int GetGroup() => data.Group;
        public string GetName() => conf.name;

        /// <summary>
        /// A missing list yields a new empty list on every read. Callers can iterate without a null
        /// check, but anything added to that list is not kept.
        /// </summary>
        public List<EffectData> EffectData        => effectList == null ? new List<EffectData>() : effectList;
        /// <summary>
        /// Unlike EffectData, the halo lists return null when the editor data is missing, so
        /// callers must check for null.
        /// </summary>
        public List<EffectData> GetEnterHaloEffectDatas() => data == null ? null : EffectDataManager.Instance.GetEffectList(data.EnterHaloEffectDataListId);
        public List<EffectData> GetLeaveHaloEffectDatas() => data == null ? null : EffectDataManager.Instance.GetEffectList(data.LeaveHaloEffectDataListId);
        public int HaloTargetType           => data == null ? 0 : data.HaloTargetType;
        public int TargetType               => data == null ? 0 : data.TargetType;
        public float Radius                 => data == null ? 0.0f : data.Radius;

        public float CoolTime               => commondata == null ? 0.0f : (float)commondata.CoolTime;
        public float StartCoolTime          => commondata == null ? 0.0f : (float)commondata.StartCoolTime;
        /// <summary>
        /// Defaults to showing the cooldown when there is no config.
        /// </summary>
        public bool IsShowCoolTime          => conf == null ? true : conf.IsShowCoolTime;

        /// <summary>
        /// The FightCommonStatus flag is read on every access, so the result follows its current
        /// value. When stripped, the base is scaled by TopArenaSkillDamageRate. For example, a base
        /// of 2000 with a rate of 0.6 gives 1200.
        /// </summary>
        public float SummonMonsterHPBaseValue
            { get {
                if(commondata != null)
                {
                    if(Singleton<FightCommonStatus>.Instance.IsStripped)
                        return (float)commondata.SummonMonsterHPBaseValue * TopArenaSkillDamageRate;
                    else
                        return (float)commondata.SummonMonsterHPBaseValue;
                }
                else
                    return 0.0f;
            } }
        public RealAttributeType SummonMonsterHPAttributeType   => commondata == null ? RealAttributeType.REAL_NONE : commondata.SummonMonsterHPAttributeType;
        public float SummonMonsterHPParam                       => commondata == null ? 0.0f : (float)commondata.SummonMonsterHPParam;
        /// <summary>
        /// Scaled the same way as SummonMonsterHPBaseValue whenever the stripped flag is set.
        /// </summary>
        public float SummonMonsterPhysicAttackBaseValue
            { get {
                if(commondata != null)
                {
                    if(Singleton<FightCommonStatus>.Instance.IsStripped)
                        return (float)commondata.SummonMonsterPhysicAttackBaseValue * TopArenaSkillDamageRate;
                    else
                        return (float)commondata.SummonMonsterPhysicAttackBaseValue;
                }
                else
                    return 0.0f;
            } }
        public RealAttributeType SummonMonsterPhysicAttackAttributeType   => commondata == null ? RealAttributeType.REAL_NONE : commondata.SummonMonsterPhysicAttackAttributeType;
        public float SummonMonsterPhysicAttackParam                       => commondata == null ? 0.0f : (float)commondata.SummonMonsterPhysicAttackParam;

        public float VampirismParam             => conf == null ? 0.0f : conf.VampirismParam;
        public float VampirismMaxValue          => conf == null ? 0.0f : conf.VampirismMaxValue;

        public bool IsHealSkill                 => conf == null ? false : conf.IsHealSkill;
        public bool IsRollSkill                 => conf == null ? false : conf.is_roll_skill;
        public DeathPosture DeathPosture        => conf == null ? CALTAVIA.DeathPosture.None : conf.DeathPosture;

        public float BuffStatusChangeValue      => commondata == null ? 0.0f : (float)commondata.buff_status_change_value;

        public bool IsUseNormalAttackDamageRate => conf == null ? false : conf.UseNormalAttackDamageRate;
        public bool IsUseSkillDamageRate        => conf == null ? false : conf.UseSkillDamageRate;
        public bool IsUseUltimateDamageRate     => conf == null ? false : conf.UseUltimateDamageRate;
        public float ShieldDamageValue          => conf == null ? 0.0f : conf.ShieldDamageValue;
        public bool IgnoreBuffForShadows        => conf == null ? false : conf.ignore_buff_for_shadows;

        // 主公技被动技能解锁条件
        public int CaptainUnlockedGrade
                                                => conf != null && conf.captainEffectUnlockCondtion != null ? conf.captainEffectUnlockCondtion.CaptainGrade : -1;
        /// <summary>
        /// Both unlock grades return -1 when the config or its unlock condition is missing.
        /// </summary>
        public int StarUnlockedGrade
                                                => conf != null && conf.captainEffectUnlockCondtion != null ? conf.captainEffectUnlockCondtion.HeroStarLevel: -1;

        // 主公被动技能-伤害系数
        public float CaptainSkillDamageRate     => conf == null ? 1.0f : conf.captainSkillDamageRate;
        /// <summary>
        /// All damage-rate multipliers in this group default to 1.0, so a missing config leaves the
        /// damage they scale unchanged.
        /// </summary>
        public float CaptainBuffDamageRate      => conf == null ? 1.0f : conf.captainBuffDamageRate;

        // PVP主动技能-伤害系数
        public float PvpSkillDamageRate             => conf == null ? 1.0f : conf.pvpSkillDamageRate;
        //PVP Buff-伤害系数
        public float PvpBuffDamageRate              => conf == null ? 1.0f : conf.pvpBuffDamageRate;

        //TopArena 侍卫分身 Skill与Buff伤害系数
        public float TopArenaSkillDamageRate        => conf == null ? 1.0f : conf.topArenaSkillDamageRate;
        /// <summary>
        /// Also used by the summon base-value getters above when the stripped flag is set.
        /// </summary>
        public float TopArenaBuffDamageRate         => conf == null ? 1.0f : conf.topArenaBuffDamageRate;

        //易伤
        public float WeaknessChance                             => commondata == null ? 0 : (float)commondata.WeaknessChance;
        /// <summary>
        /// The weakness values come from the level-specific common data and default to 0.
        /// </summary>
        public float WeaknessStartTime                          => commondata == null ? 0 : (float)commondata.WeaknessStartTime;
        public float WeaknessElapseTime                         => commondata == null ? 0 : (float)commondata.WeaknessElapseTime;

        //EventType
        public PassiveSkillEventType EventType                  => data == null ? PassiveSkillEventType.None : data.EventType;
        public int EventCount                                   => data == null ? 0 : data.EventCount;
        public bool EventActorIsHaloCaster                      => data == null ? false : data.EventActorIsHaloCaster;
        public int EventActorType                               => data == null ? 0 : data.EventActorType;
        public int EventActorBuffID                             => data == null ? 0 : data.EventActorBuffID;
        public int EventActorBuffType                           => data == null ? 0 : data.EventActorBuffType;
        public int EventCharacterType                           => data == null ? 0 : data.EventCharacterType;
        public int EventActorElementType                        => data == null ? 0 : data.EventActorElementType;
        public int EventUseSkillID                              => data == null ? 0 : data.UsedSkillID;
        public float EventSearchRadius                          => data == null ? 0 : data.SearchRadius;

        public int ReceiverCount                                => data == null ? 0 : data.ReceiverCount;
        public float Chance                                     => data == null ? 0 : data.Chance;
        /// <summary>
        /// Chance comes from the editor table and defaults to 0. ChanceFactor comes from the
        /// per-level common data and defaults to 1, so a missing factor leaves the chance unscaled.
        /// </summary>
        public float ChanceFactor                               => commondata == null ? 1 : (float)commondata.ChanceFactor;
        public bool ChanceLevelUp                               => data == null ? false : data.ChanceLevelUp;

        // 以下是新版伤害公式所需的数据
        public DamageType DamageType                            => conf == null ? CALTAVIA.DamageType.PHYSICAL : conf.DamageType;
        /// <summary>
        /// DamageType, DamageAttribute and DamageRage come from the config row and are the same at
        /// every level. The base values and attribute parameters below come from commondata, picked
        /// by the clamped level in ReBuild.
        /// </summary>
        public DamageAttribute DamageAttribute                  => conf == null ? CALTAVIA.DamageAttribute.NONE : conf.DamageAttribute;
        public float DamageBaseValue                            => commondata == null ? 0.0f : commondata.DamageBaseValue;
        public RealAttributeType DamageAttributeType1
                                                                => commondata == null ? RealAttributeType.REAL_NONE : commondata.DamageAttributeType1;
        public float DamageAttributeParam1                      => commondata == null ? 0.0f : (float)commondata.DamageAttributeParam1;
        public RealAttributeType DamageAttributeType2
                                                                => commondata == null ? RealAttributeType.REAL_NONE : commondata.DamageAttributeType2;
        public float DamageAttributeParam2                      => commondata == null ? 0.0f : (float)commondata.DamageAttributeParam2;
        public float DamageExtraCriticalRate                    => commondata == null ? 0.0f : (float)commondata.DamageExtraCriticalRate;
        public float DamageParam3                               => commondata == null ? 0.0f : (float)commondata.DamageParam3;
        public float DamageExtraCriticalDamage                  => commondata == null ? 0.0f : (float)commondata.DamageExtraCriticalDamage;
        public float DamageParam4                               => commondata == null ? 0.0f : (float)commondata.DamageParam4;
        public float DamageExtraMissRate                        => commondata == null ? 0.0f : (float)commondata.DamageExtraMissRate;
        public float DamageParam5                               => commondata == null ? 0.0f : (float)commondata.DamageParam5;
        public float DamageRage                                 => conf == null ? 0.0f : conf.DamageRage;
        /// <summary>
        /// The buff damage values are read from the same clamped level's common data and are 0 or
        /// REAL_NONE without it.
        /// </summary>
        public float BuffDamageBaseValue                        => commondata == null ? 0.0f : (float)commondata.BuffDamageBaseValue;
        public RealAttributeType BuffDamageAttribute1
                                                                => commondata == null ? RealAttributeType.REAL_NONE : commondata.BuffDamageAttribute1;
        public float BuffDamageAttribute1Param                  => commondata == null ? 0.0f : (float)commondata.BuffDamageAttribute1Param;
        public RealAttributeType BuffDamageAttribute2
                                                                => commondata == null ? RealAttributeType.REAL_NONE : commondata.BuffDamageAttribute2;
        public float BuffDamageAttribute2Param                  => commondata == null ? 0.0f : (float)commondata.BuffDamageAttribute2Param;

        /// <summary>
        /// Returns an empty expression rather than null when the editor data is missing.
        /// </summary>
        public string ConditionExpression                       => data == null ? "" : data.Condition;

        /// <summary>
        /// The added buff type and count default to 0 without editor data.
        /// </summary>
        public int AddedBuffType                                => data == null ? 0 : data.AddedBuffType;
        public int AddedBuffCount                               => data == null ? 0 : data.AddedBuffCount;
        #endregion
    }
}
