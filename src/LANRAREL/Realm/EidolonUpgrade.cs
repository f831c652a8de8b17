/*
 * Packs an eidolon uuid into a protocol message of type 10304. The single field is written and
 * read as a long under the name "uuid", and AppendTo prints it after the type and serial.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    // 精灵转职
    public class EidolonUpgrade: global::LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Type number passed to the base constructor; AppendTo prints it back through
        /// GetProtocolType.
        /// </summary>
        public const int PROTOCOL_TYPE = 10304;

        /// <summary>
        /// Int64 field, so both directions use the long forms, unlike the Int32 id fields
        /// elsewhere.
        /// </summary>
        public System.Int64 uuid = 0; // 精灵 uuid

        public EidolonUpgrade():base(PROTOCOL_TYPE, 1024) { }

        /// <summary>
        /// Handles only "uuid", writing a long and returning true. Any other name returns false.
        /// </summary>
        protected override System.Boolean MarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "uuid") {
                __os__.marshal(uuid);
                return true;
            } else return false;
        }

        /// <summary>
        /// Reads "uuid" with unmarshal_long to match the long written above.
        /// </summary>
        protected override System.Boolean UnmarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "uuid") {
                uuid = __os__.unmarshal_long();
                return true;
            } else return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb) 
        {
            sb.Append("{EidolonUpgrade:{");
            sb.Append("type:"); sb.Append(GetProtocolType());
            sb.Append(",serial:"); sb.Append(GetSerial());
            sb.Append(",uuid:"); sb.Append(uuid);
            sb.Append("}}");
            return sb;
        }
    }
}
