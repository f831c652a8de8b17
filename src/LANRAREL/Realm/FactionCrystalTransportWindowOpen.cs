/*
 * A request with no payload: both marshal overrides return false for every field name, so only the
 * type and serial appear in its text form.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportWindowOpen : Protocol
    {

        public FactionCrystalTransportWindowOpen() : base(PROTOCOL_TYPE, 1024)
        { 
        }

        /// <summary>
        /// No field is owned by this class, so false for every name.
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
            // Output: {FactionCrystalTransportWindowOpen:{type:…,serial:…}}.
            sb.Append("{FactionCrystalTransportWindowOpen:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21050;
    }
}
