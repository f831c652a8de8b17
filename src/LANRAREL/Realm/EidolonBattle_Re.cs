/*
 * Carries a single long uuid in a protocol message of type 10301. MarshalField and UnmarshalField
 * handle only the name "uuid", and AppendTo prints it after the type and serial.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class EidolonBattle_Re: global::LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Type number passed to the base constructor; AppendTo prints it back through
        /// GetProtocolType.
        /// </summary>
        public const int PROTOCOL_TYPE = 10301;

        /// <summary>
        /// Starts at 0 until UnmarshalField stores the long read from the stream.
        /// </summary>
        public System.Int64 uuid = 0; // 如果填充了该字段，表示将该精灵强制替换下场，并投入新的精灵

        public EidolonBattle_Re():base(PROTOCOL_TYPE, 1024) { }

        /// <summary>
        /// Writes "uuid" as a long and returns true. Every other name returns false with nothing
        /// written.
        /// </summary>
        protected override System.Boolean MarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "uuid") {
                __os__.marshal(uuid);
                return true;
            } else return false;
        }

        /// <summary>
        /// Reads "uuid" back with unmarshal_long so the width matches the writer.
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
            sb.Append("{EidolonBattle_Re:{");
            sb.Append("type:"); sb.Append(GetProtocolType());
            sb.Append(",serial:"); sb.Append(GetSerial());
            sb.Append(",uuid:"); sb.Append(uuid);
            sb.Append("}}");
            return sb;
        }
    }
}
