namespace CALTAVIA.Fight
{
    /// <summary>
    /// A unit that takes part in skills: who it is, its side, where it stands and its buffs.
    /// </summary>
    public interface ISkillActor
    {
        int GetID();
        int GetActorType();
        EffectCampType GetCampType();
        FFVector3 GetActorPosition();
        FFRotation1 GetActorRotation();
        float GetActorRadius();
        bool IsHero();
        bool IsAvatar();
        bool IsBoss();
        bool IsNPC();
        bool IsEidolon();
        bool IsHostPlayerHero();
        bool IsActive();
        BuffProcessor GetBuffProcessor();
    }
}
