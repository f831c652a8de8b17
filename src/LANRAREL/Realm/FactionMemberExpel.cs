/*
 * Carries a faction id and a role id, both longs, in a message of type 0x00004D04. MarshalField
 * writes each by name, UnmarshalField reads each back as a long, and AppendTo prints both.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberExpel : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004D04;
 
        public long factionid = 0;
        public long roleid = 0;

        /// <summary>
        /// The type argument must stay equal to PROTOCOL_TYPE. The 128 goes to the base unchanged.
        /// </summary>
        public FactionMemberExpel() : base(0x00004D04, 128)
        {
        }

        /// <summary>
        /// Both fields are longs. Which one goes first on the wire depends on the order in which
        /// the caller passes the names.
        /// </summary>
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                __os__.marshal(factionid);
                return true;
            }
            if (fieldName == "roleid")
            {
                __os__.marshal(roleid);
                return true;
            }
            // Returns false for any name other than factionid or roleid.
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                factionid = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "roleid")
            {
                // Reads a long to match marshal(roleid).
                roleid = __os__.unmarshal_long();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberExpel:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",factionid:").Append(factionid);
        	sb.Append(",roleid:").Append(roleid);
        	sb.Append("}}");
            return sb;
        }
    }
}
