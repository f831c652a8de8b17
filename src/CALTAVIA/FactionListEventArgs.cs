/*
 * Event payload wrapping a temporary list of factions.
 */
using System;

namespace CALTAVIA
{
    public class FactionListEventArgs : EventArgs
    {
        public TempList<DataFaction> Factions
        {
            get;
            set;
        }
    }
}
