namespace CALTAVIA.Fight
{
    /// <summary>
    /// What ISkillActor.GetActorType returns. The characters return plain numbers (0 a character,
    /// 1 a host player's hero, 2 another hero, 3 a monster, 6 a talking NPC); SubCaster takes 4,
    /// the first number none of them uses.
    /// </summary>
    public enum FightActorType
    {
        SubCaster = 4,
    }
}
