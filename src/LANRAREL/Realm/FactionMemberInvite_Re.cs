/*
 * A message of type 0x00004CFF with no fields of its own. Both field hooks return false for every
 * name, so nothing beyond what the base handles is written or read, and AppendTo prints only the
 * type and serial.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberInvite_Re : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004CFF;
 

        public FactionMemberInvite_Re() : base(0x00004CFF, 0)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            // No field name is recognised, so every call returns false.
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberInvite_Re:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	// With no fields, the output is just {FactionMemberInvite_Re:{type:…,serial:…}}.
        	sb.Append("}}");
            return sb;
        }
    }
}
