/*
 * Carries one int, selfRank, which is written to and read from an OctetsStream when the requested
 * field name is selfRank. Any other name returns false. AppendTo prints
 * {GEliteOverResponse:{selfRank:..}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GEliteOverResponse : MarshalData
    {
        public int selfRank = 0;
        public GEliteOverResponse()
        {
        }
        public override int GetDataType()
        {
            return 231;
        }
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "selfRank")
            {
                __os__.marshal(selfRank);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads nothing unless the name matches, leaving selfRank at its previous value, 0 by
        /// default.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "selfRank")
            {
                selfRank = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {

            sb.Append("{GEliteOverResponse:{");
            sb.Append("selfRank:").Append(selfRank);
            sb.Append("}}");
            return sb;
        }
    }
}
