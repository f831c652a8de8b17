/*
 * Packs an Int32 eidolon id into a protocol message of type 10302. The single field is written and
 * read as an int under the name "eidolon_id", and AppendTo prints it after the type and serial.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    // 兑换精灵
    public class EidolonExchange: global::LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Type number passed to the base constructor; AppendTo prints it back through
        /// GetProtocolType.
        /// </summary>
        public const int PROTOCOL_TYPE = 10302;

        public System.Int32 eidolon_id = 0; // 精灵 id

        public EidolonExchange():base(PROTOCOL_TYPE, 1024) { }

        /// <summary>
        /// Handles only the exact, case-sensitive name "eidolon_id", writing an int. Any other name
        /// returns false.
        /// </summary>
        protected override System.Boolean MarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "eidolon_id") {
                __os__.marshal(eidolon_id);
                return true;
            } else return false;
        }

        /// <summary>
        /// Reads "eidolon_id" with unmarshal_int to match the int written above.
        /// </summary>
        protected override System.Boolean UnmarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "eidolon_id") {
                eidolon_id = __os__.unmarshal_int();
                return true;
            } else return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb) 
        {
            sb.Append("{EidolonExchange:{");
            sb.Append("type:"); sb.Append(GetProtocolType());
            sb.Append(",serial:"); sb.Append(GetSerial());
            sb.Append(",eidolon_id:"); sb.Append(eidolon_id);
            sb.Append("}}");
            return sb;
        }
    }
}
