/*
 * Packs two objects into a protocol message of type 10322: a GEidolonCouple and a
 * GCostOrBonusResult. MarshalField and UnmarshalField each handle one of the two names,
 * "eidolon_couple" and "result", passing the whole object to the stream. AppendTo prints both
 * objects through AppendEx. Both fields are created up front, so neither starts out null.
 */
using System;
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class EidolonCoupleAwaken_Re: global::LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Type number passed to the base constructor; AppendTo prints it back through
        /// GetProtocolType.
        /// </summary>
        public const int PROTOCOL_TYPE = 10322;

        public GEidolonCouple eidolon_couple = new GEidolonCouple();
        public GCostOrBonusResult result = new GCostOrBonusResult();

        public EidolonCoupleAwaken_Re():base(PROTOCOL_TYPE, 102400) { }

        /// <summary>
        /// Writes the matching object and returns true. Unknown names return false. The two
        /// literals must stay in step with those in UnmarshalField.
        /// </summary>
        protected override System.Boolean MarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "eidolon_couple") {
                __os__.marshal(eidolon_couple);
                return true;
            } else if (fieldName == "result") {
                __os__.marshal(result);
                return true;
            } else return false;
        }

        /// <summary>
        /// Passes the current instance to unmarshal and stores the result cast back to the field's
        /// type. A different type coming back would throw InvalidCastException at the cast.
        /// </summary>
        protected override System.Boolean UnmarshalField (System.String fieldName, OctetsStream __os__)
        {
            if (fieldName == "eidolon_couple") {
                eidolon_couple = (GEidolonCouple) __os__.unmarshal(eidolon_couple);
                return true;
            } else if (fieldName == "result") {
                result = (GCostOrBonusResult) __os__.unmarshal(result);
                return true;
            } else return false;
        }

        /// <summary>
        /// Produces text such as
        /// {EidolonCoupleAwaken_Re:{type:10322,serial:…,eidolon_couple:…,result:…}} and returns the
        /// same builder.
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb) 
        {
            sb.Append("{EidolonCoupleAwaken_Re:{");
            sb.Append("type:"); sb.Append(GetProtocolType());
            sb.Append(",serial:"); sb.Append(GetSerial());
            sb.Append(",eidolon_couple:").AppendEx(eidolon_couple);
            sb.Append(",result:").AppendEx(result);
            sb.Append("}}");
            return sb;
        }
    }
}
