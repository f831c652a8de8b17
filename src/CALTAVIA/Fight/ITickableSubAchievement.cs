
/*
 * Contract for anything advanced by a single Tick with elapsed time.
 */
namespace CALTAVIA.Fight
{
    public interface ITickableSubAchievement
    {
        void Tick(float deltaTime);
    }
}
