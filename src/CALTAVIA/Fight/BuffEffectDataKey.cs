namespace CALTAVIA.Fight
{
    /// <summary>
    /// What BuffProcessor.HasBuff looks buffs up by: a buff id, or a buff type.
    /// </summary>
    public enum BuffEffectDataKey
    {
        ID,
        TYPE,
    }
}
