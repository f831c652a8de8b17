namespace CALTAVIA.Fight
{
    /// <summary>
    /// What the fight formulas read from a fighter: its attributes and status values.
    /// </summary>
    public interface IFightActor
    {
        double GetVariableValue(RealAttributeType key, bool now = false);
        float GetStatusValue(StatusValueType statusValueType);
        float GetDamageFactor();
        int GetCaptainGrade();
        int GetStar();
    }
}
