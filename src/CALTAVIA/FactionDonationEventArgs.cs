/*
 * Event payload for a faction donation: the donation level, today's progress and donor count, the
 * cost paid, the bonus granted and the faction's funds.
 */
using LANRAREL.Realm;
using System;

namespace CALTAVIA
{
    public class FactionDonationEventArgs : EventArgs
    {
        public FactionDonationLevel Level
        {
            get;
            set;
        }

        public int DonationProgressToday
        {
            get;
            set;
        }

        public int DonorCountToday
        {
            get;
            set;
        }

        public GCostOrBonusResult Cost
        {
            get;
            set;
        }

        public GCostOrBonusResult Bonus
        {
            get;
            set;
        }

        /// <summary>
        /// Funds is a 64-bit long, wider than the int daily counters above.
        /// </summary>
        public long Funds
        {
            get;
            set;
        }
    }
}
