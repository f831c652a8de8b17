/*
 * Packs one GCostOrBonusResult into a protocol message of type 10303. The result is written and
 * read as a whole object under the name "result", and AppendTo prints it through AppendEx after
 * the type and serial.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class EidolonExchange_Re: global::LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Type number passed to the base constructor; AppendTo prints it back through
        /// GetProtocolType.
        /// </summary>
        public const int PROTOCOL_TYPE = 10303;

        /// <summary>
        /// Created up front so the field is never null before it is read or printed.
        /// </summary>
        public GCostOrBonusResult result = new GCostOrBonusResult();

        public EidolonExchange_Re():base(PROTOCOL_TYPE, 1024) { }

        /// <summary>
        /// Writes "result" as a whole object and returns true. Any other name returns false.
        /// </summary>
        protected override System.Boolean MarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "result") {
                __os__.marshal(result);
                return true;
            } else return false;
        }

        /// <summary>
        /// Passes the current instance to unmarshal and stores the cast result. A different type
        /// coming back would throw InvalidCastException.
        /// </summary>
        protected override System.Boolean UnmarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "result") {
                result = (GCostOrBonusResult) __os__.unmarshal(result);
                return true;
            } else return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb) 
        {
            sb.Append("{EidolonExchange_Re:{");
            sb.Append("type:"); sb.Append(GetProtocolType());
            sb.Append(",serial:"); sb.Append(GetSerial());
            sb.Append(",result:").AppendEx(result);
            sb.Append("}}");
            return sb;
        }
    }
}
