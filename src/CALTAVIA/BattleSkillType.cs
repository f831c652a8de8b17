namespace CALTAVIA
{
    /// <summary>
    /// Identifiers of a hero's skill attribute factors (the SkillAttributeFactor constants).
    /// </summary>
    public enum BattleSkillType
    {
        INTRINSIC_SKILL = (int)SkillAttributeFactor.IntrinsicSkills,
        EQUIPMENT_SUIT = (int)SkillAttributeFactor.EquipmentStar,
        ORNAMENT_SUIT = (int)SkillAttributeFactor.GemSuit,
        SOLDIER_SKILL = (int)SkillAttributeFactor.Captain,
        HERO_SKILL = (int)SkillAttributeFactor.MainHeroCaptain,
        EIDOLON_RELATION_SKILL = (int)SkillAttributeFactor.EidolonCoupleSkill,
    }
}
