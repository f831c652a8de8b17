/*
 * Carries one GCostOrBonusResult, result, as a protocol message. MarshalField writes it and
 * UnmarshalField reads it when the base Protocol names the "result" field, and AppendTo nests its
 * text form after the type and serial.
 */
using System;
using LANRAREL;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FortuneIntervalAward_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19481;

        /// <summary>
        /// Initialised to a new object so AppendTo and marshalling never start from a null result.
        /// </summary>
        public GCostOrBonusResult result = new GCostOrBonusResult();

        public FortuneIntervalAward_Re() : base(PROTOCOL_TYPE, 1024){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="result") {
                __os__.marshal((LANRAREL.Common.MarshalData)result);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="result") {
                // The existing instance is passed in, and the object unmarshal returns, cast back
                // to GCostOrBonusResult, replaces the field.
                result = (GCostOrBonusResult)__os__.unmarshal(result);
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FortuneIntervalAward_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // The cast to MarshalData selects the AppendEx overload for nested structures rather
            // than plain StringBuilder.Append.
            sb.Append(",result:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, (LANRAREL.Common.MarshalData)result);
            sb.Append("}}");
            return sb;
        }
    }
}
