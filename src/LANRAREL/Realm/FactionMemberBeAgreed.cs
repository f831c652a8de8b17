/*
 * Wraps one GFaction in a message of type 0x00004D13. The field is written and read by name, and
 * AppendTo prints it.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberBeAgreed : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004D13;
 
        /// <summary>
        /// Non-null by default, so a fresh message marshals and prints a GFaction without any
        /// setup.
        /// </summary>
        public GFaction info = new GFaction();

        public FactionMemberBeAgreed() : base(0x00004D13, 0)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "info")
            {
                __os__.marshal(info);
                return true;
            }
            // Returns false for any name other than info.
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "info")
            {
                // The current object is handed to unmarshal and the result assigned back, which
                // covers both in-place filling and replacement.
                info = (GFaction)(__os__.unmarshal(info));
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberBeAgreed:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",info:").AppendEx(info);
        	sb.Append("}}");
            return sb;
        }
    }
}
