/*
 * A message with no payload fields of its own: both marshal overrides reject every name. Its text
 * form therefore holds only type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportPersonalRecordsGet : Protocol
    {

        public FactionCrystalTransportPersonalRecordsGet() : base(PROTOCOL_TYPE, 1024)
        { 
        }

        /// <summary>
        /// No field name is recognised, so false comes back for every name this method is given.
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
            sb.Append("{FactionCrystalTransportPersonalRecordsGet:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21058;
    }
}
