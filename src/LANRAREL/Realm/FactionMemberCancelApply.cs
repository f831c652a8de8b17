/*
 * Carries one long factionid in a message of type 0x00004D08. The field is written and read by
 * name as a long and printed by AppendTo.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberCancelApply : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004D08;
 
        public long factionid = 0;

        /// <summary>
        /// The type argument must stay equal to PROTOCOL_TYPE. The 128 goes to the base unchanged.
        /// </summary>
        public FactionMemberCancelApply() : base(0x00004D08, 128)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                __os__.marshal(factionid);
                return true;
            }
            // Returns false for any name this class does not define.
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                // Reads a long, mirroring the long written in MarshalField.
                factionid = __os__.unmarshal_long();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberCancelApply:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",factionid:").Append(factionid);
        	sb.Append("}}");
            return sb;
        }
    }
}
