/*
 * Carries a list of GFactionMember entries in a message of type 0x00004CFD. MarshalField writes a
 * compact count followed by each member, and UnmarshalField reads the count and that many members
 * into a fresh list. AppendTo prints the list in brackets, or prints null. Without the count
 * prefix, the reader would have no way to tell how many members follow.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberHierarchyOperate_Re : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004CFD;
 
        public List<GFactionMember> members = new List<GFactionMember>();

        public FactionMemberHierarchyOperate_Re() : base(0x00004CFD, 0)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "members")
            {
                // A null list is written as count 0, so the receiver gets an empty list rather
                // than null.
                if (members != null)
                {
                    __os__.compact_uint32((uint)members.Count);
                    for (int __i__ = 0; __i__ < members.Count; __i__++)
                        __os__.marshal(members[__i__]);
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
            if (fieldName == "members")
            {
                // The count is read first. A value above int.MaxValue becomes negative in the
                // cast, and the List constructor then throws ArgumentOutOfRangeException.
                uint membersSize = __os__.uncompact_uint32();
                // Replaces the current list instead of appending to it.
                this.members = new List<GFactionMember>((int)membersSize);
                for (uint __i__ = 0; __i__ < membersSize; __i__++)
                {
                    GFactionMember membersItem = new GFactionMember();
                    // The blank member passed in, or whatever unmarshal returns instead, is what
                    // gets added.
                    membersItem = (GFactionMember)(__os__.unmarshal(membersItem));
                    members.Add(membersItem);
                }
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberHierarchyOperate_Re:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",members:");
        	if (members != null)
        	{
        		sb.Append("[");
        		for (int __i__ = 0; __i__ < members.Count; __i__++)
        		{
        			// Commas go only between entries. For example, zero members print as [] and
        			// two print as [a,b].
        			if (__i__ != 0)
        				sb.Append(",");
        			sb.AppendEx(members[__i__]);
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
