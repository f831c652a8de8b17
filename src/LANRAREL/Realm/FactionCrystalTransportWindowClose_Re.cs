/*
 * A reply with no fields of its own: MarshalField and UnmarshalField reject every name. AppendTo
 * gives only the type and serial in its braces.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportWindowClose_Re : Protocol
    {

        public FactionCrystalTransportWindowClose_Re() : base(PROTOCOL_TYPE, 1024)
        { 
        }

        /// <summary>
        /// No name matches, so false comes back for every call.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            // Output: {FactionCrystalTransportWindowClose_Re:{type:…,serial:…}}.
            sb.Append("{FactionCrystalTransportWindowClose_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21053;
    }
}
