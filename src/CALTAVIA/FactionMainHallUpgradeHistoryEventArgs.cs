/*
 * Event payload for a faction main hall's upgrade timeline: first start, last finish, and a finish
 * time per upgrade.
 */
using System;

namespace CALTAVIA
{
    public class FactionMainHallUpgradeHistoryEventArgs : EventArgs
    {
        public long FirstUpgradeStartedAt
        {
            get;
            set;
        }

        public long LastUpgradeFinishedAt
        {
            get;
            set;
        }

        /// <summary>
        /// Null unless assigned; the class sets no length for the array.
        /// </summary>
        public long[] MainHallUpgradeFinishTimes
        {
            get;
            set;
        }
    }
}
