/*
 * Holds the reply to a wake request, a single GCostOrBonusResult named result. It is marshalled as
 * a nested MarshalData object, decoded by casting what unmarshal returns, and printed with
 * AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class EidolonWake_Re : Protocol
    {
        public const int PROTOCOL_TYPE = 10307;
        /// <summary>
        /// Starts as an empty instance, so a message built locally has a non-null result before any
        /// decode.
        /// </summary>
        public GCostOrBonusResult result = new GCostOrBonusResult();
        public EidolonWake_Re() : base(10307, 1024) {}
        /// <summary>
        /// The MarshalData cast picks the nested-object overload; any name other than result is
        /// declined with false.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "result") {
                __os__.marshal((MarshalData)result);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "result") {
                result = (GCostOrBonusResult)__os__.unmarshal(result);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Prints {EidolonWake_Re:{type:10307,serial:S,result:...}}, with result's own text coming
        /// from AppendEx.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EidolonWake_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",result:").AppendEx(result);
            sb.Append("}}");
            return sb;
        }
    }
}
