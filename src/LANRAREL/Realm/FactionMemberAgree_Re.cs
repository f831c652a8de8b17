/*
 * Carries a list of GFactionApplicant entries in a message of type 0x00004CF9. MarshalField writes
 * a compact count followed by each entry, and UnmarshalField reads that same layout into a fresh
 * list. The count prefix is the only thing that tells the reader how many entries follow, so both
 * sides must keep the count-then-items order. AppendTo prints the entries inside brackets, or
 * prints null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberAgree_Re : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004CF9;
 
        /// <summary>
        /// Starts empty rather than null, although a null list is still handled when marshalling
        /// and printing.
        /// </summary>
        public List<GFactionApplicant> applicants = new List<GFactionApplicant>();

        public FactionMemberAgree_Re() : base(0x00004CF9, 0)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "applicants")
            {
                // A null list is sent as count 0, so after a round trip the receiver holds an
                // empty list, not null.
                if (applicants != null)
                {
                    __os__.compact_uint32((uint)applicants.Count);
                    for (int __i__ = 0; __i__ < applicants.Count; __i__++)
                        __os__.marshal(applicants[__i__]);
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "applicants")
            {
                // The count comes first. A count above int.MaxValue turns negative in the cast
                // below, and the List constructor then throws ArgumentOutOfRangeException.
                uint applicantsSize = __os__.uncompact_uint32();
                // Replaces the whole list, so any entries held before are dropped rather than
                // appended to.
                this.applicants = new List<GFactionApplicant>((int)applicantsSize);
                for (uint __i__ = 0; __i__ < applicantsSize; __i__++)
                {
                    // A blank entry goes in and the returned object is kept, so each entry is
                    // correct whichever way unmarshal fills it.
                    GFactionApplicant applicantsItem = new GFactionApplicant();
                    applicantsItem = (GFactionApplicant)(__os__.unmarshal(applicantsItem));
                    applicants.Add(applicantsItem);
                }
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberAgree_Re:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",applicants:");
        	if (applicants != null)
        	{
        		sb.Append("[");
        		for (int __i__ = 0; __i__ < applicants.Count; __i__++)
        		{
        			// A comma goes before every entry except the first. For example, two entries
        			// print as [a,b] and zero entries print as [].
        			if (__i__ != 0)
        				sb.Append(",");
        			sb.AppendEx(applicants[__i__]);
                }
        		sb.Append("]");
            }
        	else
        	{
        		sb.Append("null");
        	}
        	sb.Append("}}");
            return sb;
        }
    }
}
