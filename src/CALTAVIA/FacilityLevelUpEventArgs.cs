/*
 * Event payload holding a facility's level before and after a change, as two plain integers.
 */
using System;

namespace CALTAVIA
{
    public class FacilityLevelUpEventArgs : EventArgs
    {
        public int From
        {
            get;
            set;
        }

        public int To
        {
            get;
            set;
        }
    }
}
