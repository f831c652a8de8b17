namespace CALTAVIA
{
    /// <summary>
    /// What happened to a character that its passive skills may answer (a passive skill's data
    /// names the event it waits for); the members are the ones the code names.
    /// </summary>
    public enum PassiveSkillEventType
    {
        None,
        AddBuff,
        GoingToDie,
        Dead,
        EnemyAround,
        StartWalk,
        StopWalk,
        AppearOnBattle,
        Block,
        Attack,
        UseSkill,
        Critical,
        Damage,
        Hurt,
        UseHealSkill,
        UseUltiSkill,
        BeHealed,
    }
}
