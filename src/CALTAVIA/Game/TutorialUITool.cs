/*
 * Picks a random moogle performance from the tutorial constants, either the default set or the set
 * for a wrong click. Each returns null when its config array is missing or empty.
 */
#region

using CALTAVIA.Unity;
using UnityEngine;

#endregion
namespace CALTAVIA.Game
{
    public static class TutorialUITool
    {
        public static ConfTutorialMooglePerformance DefaultMooglePerformance()
        {
            if (Config.tutorialconst.default_moogle_performances == null ||
                Config.tutorialconst.default_moogle_performances.Length == 0) return null;

            var total = Config.tutorialconst.default_moogle_performances.Length;
            // The index comes from Rand.RandomInt with bounds 0 and the array length. The
            // empty-array guard above keeps this range from collapsing.
            return Config.tutorialconst.default_moogle_performances[Rand.RandomInt(0,total)];
        }
        public static ConfTutorialMooglePerformance WrongClickMooglePerformance()
        {
            if (Config.tutorialconst.disappointed_moogle_performances == null ||
                Config.tutorialconst.disappointed_moogle_performances.Length == 0) return null;

            var total = Config.tutorialconst.disappointed_moogle_performances.Length;
            return Config.tutorialconst.disappointed_moogle_performances[Rand.RandomInt(0,total)];
        }
    }
}
