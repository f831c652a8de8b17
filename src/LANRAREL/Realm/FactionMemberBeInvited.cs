/*
 * Carries a faction id and name plus an inviter id and name in a message of type 0x00004D14. Each
 * hook maps a field name to its type: the two ids as longs and the two names as strings. The order
 * in which fields hit the stream is set by whoever passes the names, but reader and writer must
 * use the same order. AppendTo prints all four fields in declaration order.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberBeInvited : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004D14;
 
        public long factionid = 0;
        /// <summary>
        /// Defaults to an empty string rather than null, so a fresh message marshals a value for
        /// this field.
        /// </summary>
        public string factionname = "";
        public long inviterid = 0;
        public string invitername = "";

        public FactionMemberBeInvited() : base(0x00004D14, 0)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // Only these four names are recognised. Every other name falls through to return
            // false.
            if (fieldName == "factionid")
            {
                __os__.marshal(factionid);
                return true;
            }
            if (fieldName == "factionname")
            {
                __os__.marshal(factionname);
                return true;
            }
            if (fieldName == "inviterid")
            {
                __os__.marshal(inviterid);
                return true;
            }
            if (fieldName == "invitername")
            {
                __os__.marshal(invitername);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                // Each read uses the type its field was written with (long for ids, string for
                // names), and a mismatch would shift every later field.
                factionid = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "factionname")
            {
                // Replaces the string outright with what was read.
                factionname = __os__.unmarshal_String();
                return true;
            }
            if (fieldName == "inviterid")
            {
                inviterid = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "invitername")
            {
                invitername = __os__.unmarshal_String();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberBeInvited:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",factionid:").Append(factionid);
        	// Strings go through AppendEx, while numeric fields use the standard Append.
        	sb.Append(",factionname:").AppendEx(factionname);
        	sb.Append(",inviterid:").Append(inviterid);
        	sb.Append(",invitername:").AppendEx(invitername);
        	sb.Append("}}");
            return sb;
        }
    }
}
