/*
 * Event payload carrying a TempList of faction applicants together with a single admitted member;
 * either may be left null.
 */
using System;

namespace CALTAVIA
{
    public class FactionApplicantsEventArgs : EventArgs
    {
        public TempList<DataFactionApplicant> Applicants
        {
            get;
            set;
        }

        public DataFactionMember MemberAdmitted
        {
            get;
            set;
        }
    }
}
