/*
 * Request message with no payload fields: both field hooks report false for every name, so
 * AppendTo prints only the type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    /*
     * 公会招募最近几次发言时间
     */
    public class FactionRecruitPublishTimeGet : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Repeats the first base constructor argument; keep the two equal.
        /// </summary>
        public const int PROTOCOL_TYPE = 19662;

        public FactionRecruitPublishTimeGet() : base(19662, 64)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRecruitPublishTimeGet:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            return sb.Append("}}");
        }
    }
}
