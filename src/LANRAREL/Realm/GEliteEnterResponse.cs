/*
 * Carries a long opponentId and two ints, serverId and opponentRank, serialised by field name
 * through an OctetsStream, with false returned for other names. AppendTo prints the three fields.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GEliteEnterResponse : MarshalData
    {
        public long opponentId = 0L;
        public int serverId = 0;
        public int opponentRank = 0;
        public GEliteEnterResponse()
        {
        }
        public override int GetDataType()
        {
            // This value and the class name in AppendTo are the only differences from
            // GEliteEnterRequest, whose fields match these.
            return 230;
        }
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "opponentId")
            {
                __os__.marshal(opponentId);
                return true;
            }
            else if (fieldName == "serverId")
            {
                __os__.marshal(serverId);
                return true;
            }
            else if (fieldName == "opponentRank")
            {
                __os__.marshal(opponentRank);
                return true;
            }
            return false;
        }
        /// <summary>
        /// opponentId reads with unmarshal_long and the two ints with unmarshal_int, in step with
        /// MarshalField.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "opponentId")
            {
                opponentId = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "serverId")
            {
                serverId = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "opponentRank")
            {
                opponentRank = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {

            sb.Append("{GEliteEnterResponse:{");
            sb.Append("opponentId:").Append(opponentId);
            sb.Append(",serverId:").Append(serverId);
            sb.Append(",opponentRank:").Append(opponentRank);
            sb.Append("}}");
            return sb;
        }
    }
}
