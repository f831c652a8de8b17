/*
 * A condition with no logic, which uses the base defaults: always complete, and progress 0.
 */
namespace CALTAVIA.Fight
{
    public class NoneAchievement : SubAchievement
	{
		public NoneAchievement(StageSubAchievementDescriptor descriptor) : base(descriptor) { }
	}
}
