/*
 * Event payload identifying a faction by id, optionally carrying its DataFaction and a PatchOption
 * that travels with it.
 */
using System;

namespace CALTAVIA
{
    public class FactionEventArgs : EventArgs
    {
        public long FactionId
        {
            get;
            set;
        }

        public DataFaction Faction
        {
            get;
            set;
        }

        public DataFaction.PatchOption PatchOption
        {
            get;
            set;
        }
    }
}
