namespace CALTAVIA.Fight
{
    /// <summary>
    /// Marks a unit that is itself a skill effect in flight (a sub caster).
    /// </summary>
    public interface IEffect
    {
    }
}
