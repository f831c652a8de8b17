/*
 * Carries one long factionid in a message of type 0x00004D15. MarshalField writes it,
 * UnmarshalField reads the same long back, and AppendTo prints it.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberBeExpelled : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004D15;
 
        public long factionid = 0;

        /// <summary>
        /// The type given here must match PROTOCOL_TYPE. The 0 is passed through to the base as is.
        /// </summary>
        public FactionMemberBeExpelled() : base(0x00004D15, 0)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                __os__.marshal(factionid);
                return true;
            }
            // Names other than factionid return false.
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                // A long is read to mirror the long written, so the stream stays aligned for any
                // later field.
                factionid = __os__.unmarshal_long();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberBeExpelled:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",factionid:").Append(factionid);
        	sb.Append("}}");
            return sb;
        }
    }
}
