/*
 * A sync request with no body fields. Both field methods return false for every name, and the log
 * text holds only type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class EndlessChallengeSync : Protocol
    {
        public const int PROTOCOL_TYPE = 21601;
        public EndlessChallengeSync() : base(21601, 1024) {}
        /// <summary>
        /// There are no fields, so every name is declined.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            return false;
        }
        /// <summary>
        /// Prints {EndlessChallengeSync:{type:21601,serial:S}}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EndlessChallengeSync:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append("}}");
            return sb;
        }
    }
}
