/*
 * Event payload pairing a player id with the remarks text for that faction member.
 */
using System;

namespace CALTAVIA
{
    public class FactionMemberRemarksEventArgs : EventArgs
    {
        public long PlayerId
        {
            get;
            set;
        }

        public string Remarks
        {
            get;
            set;
        }
    }
}
