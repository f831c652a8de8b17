/*
 * Event payload with a faction's facility collection plus a Funds value; the UpdateFunds flag sits
 * beside Funds, and nothing in this class ties the two together.
 */
using System;

namespace CALTAVIA
{
    public class FactionFacilitiesEventArgs : EventArgs
    {
        public FactionFacilityCollection Facilities
        {
            get;
            set;
        }

        public bool UpdateFunds
        {
            get;
            set;
        }

        public long Funds
        {
            get;
            set;
        }
    }
}
