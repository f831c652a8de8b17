/*
 * Sends a single 64-bit uuid, writing and reading it under the name uuid and printing it with type
 * and serial.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class EidolonWake : Protocol
    {
        public const int PROTOCOL_TYPE = 10306;
        public long uuid = 0L;
        /// <summary>
        /// The first base argument must stay equal to PROTOCOL_TYPE 10306.
        /// </summary>
        public EidolonWake() : base(10306, 1024) {}
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "uuid") {
                __os__.marshal(uuid);
                return true;
            }
            return false;
        }
        /// <summary>
        /// uuid is read with unmarshal_long to match the long overload used on write. Other names
        /// return false.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "uuid") {
                uuid = __os__.unmarshal_long();
                return true;
            }
            return false;
        }
        /// <summary>
        /// For uuid 42 this yields {EidolonWake:{type:10306,serial:S,uuid:42}}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EidolonWake:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",uuid:").Append(uuid);
            sb.Append("}}");
            return sb;
        }
    }
}
