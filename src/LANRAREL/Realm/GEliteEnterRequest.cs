/*
 * Carries a long opponentId and two ints, serverId and opponentRank, serialised by field name
 * through an OctetsStream. Each recognised name writes or reads one value, and unrecognised names
 * return false. AppendTo prints the three fields.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GEliteEnterRequest : MarshalData
    {
        /// <summary>
        /// A long, so it pairs with unmarshal_long, while serverId and opponentRank use
        /// unmarshal_int.
        /// </summary>
        public long opponentId = 0L;
        public int serverId = 0;
        public int opponentRank = 0;
        public GEliteEnterRequest()
        {
        }
        public override int GetDataType()
        {
            return 229;
        }
        /// <summary>
        /// GEliteEnterResponse has the same three fields and encodings but returns its own
        /// GetDataType value.
        /// </summary>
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

            sb.Append("{GEliteEnterRequest:{");
            sb.Append("opponentId:").Append(opponentId);
            sb.Append(",serverId:").Append(serverId);
            sb.Append(",opponentRank:").Append(opponentRank);
            sb.Append("}}");
            return sb;
        }
    }
}
