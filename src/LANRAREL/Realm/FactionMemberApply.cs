/*
 * Carries one long factionid in a message of type 0x00004CF4. The two field hooks write and read
 * it as a long, and AppendTo prints it.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberApply : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004CF4;
 
        public long factionid = 0;

        /// <summary>
        /// The first argument must match PROTOCOL_TYPE. The 32 is passed through to the base as
        /// given.
        /// </summary>
        public FactionMemberApply() : base(0x00004CF4, 32)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                __os__.marshal(factionid);
                return true;
            }
            // Unknown names return false, leaving them unhandled by this class.
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                // Reads a long, matching the long that marshal(factionid) writes.
                factionid = __os__.unmarshal_long();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberApply:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",factionid:").Append(factionid);
        	sb.Append("}}");
            return sb;
        }
    }
}
