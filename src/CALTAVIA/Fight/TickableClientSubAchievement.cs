/*
 * Defines the per-frame Tick hook for conditions that poll state rather than listen for events,
 * and an abstract base that pairs the hook with SubAchievement. The base reports progress 0 and an
 * empty message, so after the first GetProgressMessage call the empty text is cached and never
 * rebuilt.
 */
namespace CALTAVIA.Fight
{
    public interface ITickableSubAchievement {
        void Tick(float deltaTime);
    }

    /// <summary>
    /// 本地玩家的需要tick
    /// </summary>
    public abstract class TickableClientSubAchievement : SubAchievement , ITickableSubAchievement
    {
        public abstract void Tick(float deltaTime);
        public TickableClientSubAchievement(StageSubAchievementDescriptor descriptor) : base(descriptor) { }
        protected override float _GetProgress()
        {
            return 0;
        }
        protected override string _GetProgressMessage()
        {
            return "";
        }
    }
}
