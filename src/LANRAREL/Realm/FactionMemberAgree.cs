/*
 * Carries a single long id in a message of type 0x00004CF8. MarshalField writes the id,
 * UnmarshalField reads it back with the same width, and AppendTo prints it.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberAgree : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004CF8;
 
        public long id = 0;

        /// <summary>
        /// Passes the type and 32 to the base. PROTOCOL_TYPE repeats the same type and must not
        /// drift from it.
        /// </summary>
        public FactionMemberAgree() : base(0x00004CF8, 32)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "id")
            {
                __os__.marshal(id);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "id")
            {
                // Reads a long to match the long written by marshal(id). Reading any other width
                // would misalign every field that follows in the stream.
                id = __os__.unmarshal_long();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberAgree:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",id:").Append(id);
        	sb.Append("}}");
            return sb;
        }
    }
}
