/*
 * A reset request with no body fields. Both field methods decline every name, so the log text
 * shows only type and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class EndlessChallengeReset : Protocol
    {
        public const int PROTOCOL_TYPE = 21617;
        public EndlessChallengeReset() : base(21617, 1024) {}
        /// <summary>
        /// No field exists to write, so every name gets false.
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
        /// Prints {EndlessChallengeReset:{type:21617,serial:S}}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EndlessChallengeReset:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append("}}");
            return sb;
        }
    }
}
