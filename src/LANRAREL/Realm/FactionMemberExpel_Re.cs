/*
 * Carries a list of GFactionMember entries in a message of type 0x00004D05. MarshalField writes a
 * compact count followed by each member, UnmarshalField reads the count and that many members into
 * a fresh list, and AppendTo prints them in brackets or prints null. The count must come first for
 * the reader to know where the list ends.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberExpel_Re : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004D05;
 
        public List<GFactionMember> members = new List<GFactionMember>();

        public FactionMemberExpel_Re() : base(0x00004D05, 0)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "members")
            {
                // A null list is sent as count 0 and comes back as an empty list.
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
                // A count above int.MaxValue turns negative in the cast, and the List constructor
                // then throws ArgumentOutOfRangeException.
                uint membersSize = __os__.uncompact_uint32();
                // Replaces the list, so members held before the read are discarded.
                this.members = new List<GFactionMember>((int)membersSize);
                for (uint __i__ = 0; __i__ < membersSize; __i__++)
                {
                    // A new member is passed to unmarshal and the returned object is the one
                    // added.
                    GFactionMember membersItem = new GFactionMember();
                    membersItem = (GFactionMember)(__os__.unmarshal(membersItem));
                    members.Add(membersItem);
                }
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberExpel_Re:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",members:");
        	if (members != null)
        	{
        		sb.Append("[");
        		for (int __i__ = 0; __i__ < members.Count; __i__++)
        		{
        			// A comma goes only between members. For example, one member prints as [m].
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
