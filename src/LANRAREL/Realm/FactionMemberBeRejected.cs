/*
 * Carries an id, a faction id, a faction name and an int reason in a message of type 0x00004D12.
 * MarshalField writes each field by name, and UnmarshalField reads it back at the same width: long
 * for the ids, string for the name, int for the reason. AppendTo prints them in declaration order.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberBeRejected : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004D12;
 
        public long id = 0;
        public long factionid = 0;
        public string factionname = "";
        /// <summary>
        /// An int rather than a long. Its writer and reader must both stay at int width.
        /// </summary>
        public int reason = 0;

        public FactionMemberBeRejected() : base(0x00004D12, 0)
        {
        }

        /// <summary>
        /// Each recognised name writes exactly one field and returns true. Anything else returns
        /// false.
        /// </summary>
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "id")
            {
                __os__.marshal(id);
                return true;
            }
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
            if (fieldName == "reason")
            {
                __os__.marshal(reason);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "id")
            {
                id = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "factionid")
            {
                factionid = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "factionname")
            {
                factionname = __os__.unmarshal_String();
                return true;
            }
            if (fieldName == "reason")
            {
                // Read as an int to match the int that marshal(reason) writes. Reading a long here
                // would misalign the stream.
                reason = __os__.unmarshal_int();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberBeRejected:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",id:").Append(id);
        	sb.Append(",factionid:").Append(factionid);
        	sb.Append(",factionname:").AppendEx(factionname);
        	// Printed as a bare number with no lookup or translation.
        	sb.Append(",reason:").Append(reason);
        	sb.Append("}}");
            return sb;
        }
    }
}
