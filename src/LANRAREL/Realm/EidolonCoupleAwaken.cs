/*
 * Packs an Int32 eidolon id into a protocol message of type 10321. The single field is written and
 * read as an int under the name "id", and AppendTo prints it after the type and serial.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class EidolonCoupleAwaken: global::LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Type number passed to the base constructor; AppendTo prints it back through
        /// GetProtocolType.
        /// </summary>
        public const int PROTOCOL_TYPE = 10321;

        /// <summary>
        /// Int32 here, unlike the Int64 uuid fields elsewhere, so both directions use the int
        /// forms.
        /// </summary>
        public System.Int32 id = 0; // 精灵 id

        public EidolonCoupleAwaken():base(PROTOCOL_TYPE, 1024) { }

        /// <summary>
        /// Handles only "id", writing an int and returning true. Any other name returns false.
        /// </summary>
        protected override System.Boolean MarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "id") {
                __os__.marshal(id);
                return true;
            } else return false;
        }

        /// <summary>
        /// Reads "id" with unmarshal_int to match the int written above.
        /// </summary>
        protected override System.Boolean UnmarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "id") {
                id = __os__.unmarshal_int();
                return true;
            } else return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb) 
        {
            sb.Append("{EidolonCoupleAwaken:{");
            sb.Append("type:"); sb.Append(GetProtocolType());
            sb.Append(",serial:"); sb.Append(GetSerial());
            sb.Append(",id:"); sb.Append(id);
            sb.Append("}}");
            return sb;
        }
    }
}
