namespace CALTAVIA.Fight
{
    /// <summary>
    /// A source of the fight's random numbers.
    /// </summary>
    public interface IRandomGenerator
    {
        float RandomSingle();
        float RandomSingleRange(float min, float max);
        int RandomInt();
        int RandomIntRange(int min, int max);
    }
}
