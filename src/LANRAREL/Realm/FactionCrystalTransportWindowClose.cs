/*
 * A request with no fields: both marshal overrides return false for every name, so nothing of its
 * own is read or written. AppendTo writes only type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportWindowClose : Protocol
    {

        public FactionCrystalTransportWindowClose() : base(PROTOCOL_TYPE, 1024)
        { 
        }

        /// <summary>
        /// Any field name, whether used elsewhere or not, yields false here.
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
            // Output: {FactionCrystalTransportWindowClose:{type:…,serial:…}}.
            sb.Append("{FactionCrystalTransportWindowClose:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21052;
    }
}
