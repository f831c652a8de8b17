/*
 * Returns the star award as a nested GCostOrBonusResult named award. It is written in its
 * MarshalData form, read back by casting what unmarshal returns, and printed through AppendEx.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class EndlessChallengeStarAwardGet_Re : Protocol
    {
        public const int PROTOCOL_TYPE = 21604;
        /// <summary>
        /// Starts as an empty instance, so award is non-null before any decode.
        /// </summary>
        public GCostOrBonusResult award = new GCostOrBonusResult();
        public EndlessChallengeStarAwardGet_Re() : base(21604, 2048) {}
        /// <summary>
        /// The MarshalData cast chooses the nested-object overload of marshal; other names return
        /// false.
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
        /// award is replaced by the cast result of unmarshal.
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
        /// Prints {EndlessChallengeStarAwardGet_Re:{type:21604,serial:S,award:...}}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EndlessChallengeStarAwardGet_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",award:").AppendEx(award);
            sb.Append("}}");
            return sb;
        }
    }
}
