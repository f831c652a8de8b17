/*
 * Claims a star award by sending one int, id. It is written and read under that name and printed
 * with type and serial for logs.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class EndlessChallengeStarAwardGet : Protocol
    {
        public const int PROTOCOL_TYPE = 21603;
        public int id = 0;
        /// <summary>
        /// The first base argument repeats PROTOCOL_TYPE 21603.
        /// </summary>
        public EndlessChallengeStarAwardGet() : base(21603, 1024) {}
        /// <summary>
        /// Only the name id is handled; any other returns false and writes nothing.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "id") {
                __os__.marshal(id);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "id") {
                id = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        /// <summary>
        /// id 7 prints as {EndlessChallengeStarAwardGet:{type:21603,serial:S,id:7}}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EndlessChallengeStarAwardGet:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",id:").Append(id);
            sb.Append("}}");
            return sb;
        }
    }
}
