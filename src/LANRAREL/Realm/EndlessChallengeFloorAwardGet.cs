/*
 * Requests a floor award by sending one int, floorId. It is encoded and decoded under that name
 * and shown with type and serial in log text.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class EndlessChallengeFloorAwardGet : Protocol
    {
        public const int PROTOCOL_TYPE = 21609;
        public int floorId = 0;
        /// <summary>
        /// The first base argument mirrors PROTOCOL_TYPE 21609.
        /// </summary>
        public EndlessChallengeFloorAwardGet() : base(21609, 1024) {}
        /// <summary>
        /// Returns true only for floorId; every other name writes nothing and returns false.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "floorId") {
                __os__.marshal(floorId);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "floorId") {
                floorId = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        /// <summary>
        /// floorId 12 prints as {EndlessChallengeFloorAwardGet:{type:21609,serial:S,floorId:12}}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{EndlessChallengeFloorAwardGet:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",floorId:").Append(floorId);
            sb.Append("}}");
            return sb;
        }
    }
}
