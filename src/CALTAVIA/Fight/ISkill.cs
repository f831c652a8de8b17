/*
 * Exposes a skill to its effects as mostly read-only values. Its few operations are Rebuild, which
 * takes a level, AccelerateCooldown, which takes seconds, and the condition methods, which check,
 * fetch or calculate SkillCondition entries by id.
 */
namespace CALTAVIA.Fight
{
    /// <summary>
    /// A skill as its effects see it: its data, its receiver and where caster and receiver stood.
    /// </summary>
    public interface ISkill
    {
        ISkillData Data { get; }
        int ID { get; }
        SkillBaseType Type { get; }
        int TargetType { get; }
        bool IsEffecting { get; }
        float Radius { get; }
        bool IsCooling { get; }
        float CoolTime { get; }
        float CurrentCoolTime { get; }
        /// <summary>
        /// Cooldown progress as a normalized value, beside CurrentCoolTime and CoolTime in seconds.
        /// </summary>
        float CurrentNormalizedCoolTime { get; }
        bool IsUseAttackSpeed { get; }
        bool IsUseCastSpeed { get; }
        EffectAreaType AoeAreaType { get; }
        float AoeAreaRadius { get; }
        float AoeAreaRange { get; }
        ISkillReceiver Receiver { get; }
        FFVector3 CasterPosition { get; }
        FFRotation1 CasterRotation { get; }
        FFVector3 ReceiverPosition { get; }
        FFRotation1 ReceiverRotation { get; }
        void Rebuild(int level);
        void AccelerateCooldown(float accelerateSeconds);
        bool CheckCondition(int id, int conditionId);
        SkillCondition GetSkillCondition(int conditionId);
        void CalculateCondition(CheckConditionEffectData effectData, ISkillCaster caster);
    }
}
