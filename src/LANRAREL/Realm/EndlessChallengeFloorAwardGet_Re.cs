/*
 * Carries the award for a floor as a nested GCostOrBonusResult named award. It is marshalled
 * through its MarshalData form, decoded by casting the object unmarshal returns, and printed with
 * AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class EndlessChallengeFloorAwardGet_Re : Protocol
    {
        public const int PROTOCOL_TYPE = 21610;
        /// <summary>
        /// Begins as an empty instance, so award is non-null before any decode.
        /// </summary>
        public GCostOrBonusResult award = new GCostOrBonusResult();
        public EndlessChallengeFloorAwardGet_Re() : base(21610, 4096) {}
        /// <summary>
        /// The cast selects marshal's MarshalData overload; names other than award return false.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "award") {
                __os__.marshal((MarshalData)award);
                return true;
            }
            return false;
        }
        /// <summary>
        /// award is reassigned from the cast return value of unmarshal.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "award") {
                award = (GCostOrBonusResult)__os__.unmarshal(award);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Prints {EndlessChallengeFloorAwardGet_Re:{type:21610,serial:S,award:...}}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EndlessChallengeFloorAwardGet_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",award:").AppendEx(award);
            sb.Append("}}");
            return sb;
        }
    }
}
