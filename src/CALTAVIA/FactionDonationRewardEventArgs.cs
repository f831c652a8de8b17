/*
 * Event payload for a donation reward, identified by an ordinal, with its cost-or-bonus result.
 */
using LANRAREL.Realm;
using System;

namespace CALTAVIA
{
    public class FactionDonationRewardEventArgs : EventArgs
    {
        public int Ordinal
        {
            get;
            set;
        }

        public GCostOrBonusResult CostOrBonus
        {
            get;
            set;
        }
    }
}
