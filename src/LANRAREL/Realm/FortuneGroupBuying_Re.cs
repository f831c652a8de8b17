/*
 * Carries one GCostOrBonusResult, bonus, as a named-field protocol message. The base Protocol
 * hands a field name to MarshalField or UnmarshalField, which write or read bonus through an
 * OctetsStream, and AppendTo renders the message as text after the type and serial.
 */
using System;
using LANRAREL;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FortuneGroupBuying_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19511;

        /// <summary>
        /// Starts as a fresh instance so marshalling and AppendTo have an object before any read; a
        /// read replaces it with the object unmarshal returns.
        /// </summary>
        public GCostOrBonusResult bonus = new GCostOrBonusResult();

        public FortuneGroupBuying_Re() : base(PROTOCOL_TYPE, 1024){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="bonus") {
                __os__.marshal((LANRAREL.Common.MarshalData)bonus);
                return true;
            }
            // Any name other than "bonus" returns false and leaves the stream untouched.
            return false;
        }

        protected override bool UnmarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="bonus") {
                bonus = (GCostOrBonusResult)__os__.unmarshal(bonus);
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FortuneGroupBuying_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",bonus:"); LANRAREL.IO.ProtocolExtension.AppendEx(sb, (LANRAREL.Common.MarshalData)bonus);
            sb.Append("}}");
            return sb;
        }
    }
}
