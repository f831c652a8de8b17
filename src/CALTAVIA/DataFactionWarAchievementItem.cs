/*
 * Pairs one achievement config entry with a flag saying whether its award was already taken.
 */
namespace CALTAVIA
{
    public class DataFactionWarAchievementItem
    {
        public bool gotAward = false;

		//********************
        //  常规
		//********************
		public ConfFactionWarAchievement confAchievement { get; set; }
    }
}
