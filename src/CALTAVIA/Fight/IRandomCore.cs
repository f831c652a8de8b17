namespace CALTAVIA.Fight
{
    /// <summary>
    /// A seeded random sequence; the same seed gives the same draws, so a fight can be replayed
    /// and checked.
    /// </summary>
    public interface IRandomCore
    {
        void SetSeed(int newseed);
        int GetSeed();
        int Rand();
        float RandSingle();
        float RandSingleRange(float min, float max);
    }
}
