namespace CALTAVIA.Fight
{
    /// <summary>
    /// A unit that casts skills: its skill speeds, its skills and the hooks a skill calls back.
    /// </summary>
    public interface ISkillCaster : ISkillActor, IFightActor
    {
        float GetSkillAttackSpeed();
        float GetSkillCastSpeed();
        float GetSkillCoolSpeed();
        SkillProcessor GetSkillProcessor();
        EffectProcessor GetEffectProcessor();
        FFResult CanCastSkill(ISkill skill, ISkillReceiver receiver);
        FFResult CastSkill(int id, ISkillReceiver receiver);
        Unique.IGFX PlayGFXSFX(string path, float lifeTime, float disapperTime, string bone, string sfx);
        void OnSkillCast(ISkill skill);
        void OnSkillFinished(ISkill skill, bool interrupt);
        void OnSkillEffectHit(ISkill skill, EffectData data);
    }
}
