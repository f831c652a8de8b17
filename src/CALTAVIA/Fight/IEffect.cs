namespace CALTAVIA.Fight
{
    /// <summary>
    /// A running skill effect (an Effect or a sub caster): set up from its data with the skill,
    /// caster and receiver, then driven through its start, tick, interval and finish.
    /// </summary>
    public interface IEffect
    {
        void Init(EffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool canDisperse = true);
        void OnStateStart();
        bool OnStateTick(float deltaTime);
        void OnStateInterval();
        void OnStateFinish(bool interrupt);
    }
}
