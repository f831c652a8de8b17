/*
 * Plain data holder that pairs an achievement task tab's configuration with a count and an
 * all-finished flag.
 */
using UnityEngine;

namespace CALTAVIA
{
    public class DataAchievementTabItem
    {
        public int indicatorNum;
        public bool allFinished;
        public ConfAchievementTaskTab tabConf;
    }
}
