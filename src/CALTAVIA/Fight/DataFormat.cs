/*
 * Defines two read-only contracts for skill records. ISkillData exposes a skill's identity (base
 * type, ID, group, name, level, active flag) through Get methods, and its damage, buff, cooldown,
 * summon, vampirism and rate tuning through get-only properties. ISkillEditorData exposes only
 * base type, ID and group. Both extend ICloneable, so a caller can ask for a copy through Clone,
 * which returns object and must be cast back.
 */
using System;
using CALTAVIA;
using FFFightServer;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// No member has a setter, so code that holds only this interface can read a skill but cannot
    /// change it.
    /// </summary>
    public interface ISkillData : ICloneable
    {
        SkillBaseType GetBaseType();
        int GetID();
        int GetGroup();
        string GetName();
        int GetLevel();
        bool IsActive();
        DamageType DamageType { get; }
        DamageAttribute DamageAttribute { get; }
        /// <summary>
        /// Damage inputs are a base value plus two pairs, each a RealAttributeType with a float
        /// parameter; buff damage repeats this layout, and the summon HP and physic attack values
        /// use a base plus one pair.
        /// </summary>
        float DamageBaseValue { get; }
        RealAttributeType DamageAttributeType1 { get; }
        float DamageAttributeParam1 { get; }
        RealAttributeType DamageAttributeType2 { get; }
        float DamageAttributeParam2 { get; }
        float DamageExtraCriticalRate { get; }
        float DamageParam3 { get; }
        float DamageExtraCriticalDamage { get; }
        float DamageParam4 { get; }
        float DamageExtraMissRate { get; }
        float DamageParam5 { get; }
        float DamageRage { get; }
        float BuffDamageBaseValue { get; }
        RealAttributeType BuffDamageAttribute1 { get; }
        float BuffDamageAttribute1Param { get; }
        RealAttributeType BuffDamageAttribute2 { get; }
        float BuffDamageAttribute2Param { get; }
        float CoolTime { get; }
        float SummonMonsterHPBaseValue { get; }
        RealAttributeType SummonMonsterHPAttributeType { get; }
        float SummonMonsterHPParam { get; }
        float SummonMonsterPhysicAttackBaseValue { get; }
        RealAttributeType SummonMonsterPhysicAttackAttributeType { get; }
        float SummonMonsterPhysicAttackParam { get; }
        float VampirismParam { get; }
        float VampirismMaxValue { get; }
        bool IsHealSkill { get; }
        bool IsRollSkill { get; }
        DeathPosture DeathPosture { get; }
        float ChanceFactor { get; }
        float BuffStatusChangeValue { get; }
        /// <summary>
        /// The three rate switches are independent booleans, and the interface does not stop more
        /// than one from being true at once.
        /// </summary>
        bool IsUseNormalAttackDamageRate { get; }
        bool IsUseSkillDamageRate { get; }
        bool IsUseUltimateDamageRate { get; }
        float ShieldDamageValue { get; }
        bool IgnoreBuffForShadows { get; }
        int CaptainUnlockedGrade { get; }
        int StarUnlockedGrade { get; }
        float CaptainSkillDamageRate { get; }
        float CaptainBuffDamageRate { get; }
        float PvpSkillDamageRate { get; }
        float PvpBuffDamageRate { get; }
        float TopArenaSkillDamageRate { get; }
        float TopArenaBuffDamageRate { get; }

    }

    public interface ISkillEditorData : ICloneable
    {
        SkillBaseType GetBaseType();
        int GetID();
        int GetGroup();
    }
}
