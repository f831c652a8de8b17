/*
 * Event payload for faction member changes: a list of members, a list of member ids to remove, and
 * a NeedClear flag.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class FactionMembersEventArgs : EventArgs
    {
        public TempList<DataFactionMember> Members
        {
            get;
            set;
        }

        public List<long> MembersToRemove
        {
            get;
            set;
        }

        public bool NeedClear
        {
            get;
            set;
        }
    }
}
