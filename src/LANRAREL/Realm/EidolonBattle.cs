/*
 * Packs an eidolon uuid into a protocol message of type 10300. The single field is written and
 * read as a long under the name "uuid", and AppendTo prints it alongside the type and serial.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    // 将精灵投入战斗位
    public class EidolonBattle: global::LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Type number passed to the base constructor; AppendTo prints it back through
        /// GetProtocolType.
        /// </summary>
        public const int PROTOCOL_TYPE = 10300;

        public System.Int64 uuid = 0; // 精灵 uuid

        public EidolonBattle():base(PROTOCOL_TYPE, 1024) { }

        /// <summary>
        /// Handles only the name "uuid", writing it as a long and returning true. Any other name
        /// returns false.
        /// </summary>
        protected override System.Boolean MarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "uuid") {
                __os__.marshal(uuid);
                return true;
            } else return false;
        }

        /// <summary>
        /// Reads "uuid" with unmarshal_long to match the long written above. Other names return
        /// false.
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
            sb.Append("{EidolonBattle:{");
            sb.Append("type:"); sb.Append(GetProtocolType());
            sb.Append(",serial:"); sb.Append(GetSerial());
            sb.Append(",uuid:"); sb.Append(uuid);
            sb.Append("}}");
            return sb;
        }
    }
}
