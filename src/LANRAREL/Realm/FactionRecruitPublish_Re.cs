/*
 * Reply with the same two fields, with the same names and wire types, as
 * FactionRecruitPublishTimeGet_Re, but under protocol type 19679. Each field is marshalled and
 * unmarshalled by name, and AppendTo prints both after the type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    /*
     * 发送公会消息返回
     */
    public class FactionRecruitPublish_Re : LANRAREL.IO.Protocol
    {
        public long last_recruit_publish_time = 0;  // 这个是个时间戳。
        public int recruit_publish_count = 0; // 在一定时间内发送的次数。
        /// <summary>
        /// One above the 19678 used by FactionRecruitPublish, just as 19663 sits one above 19662
        /// for the time query pair.
        /// </summary>
        public const int PROTOCOL_TYPE = 19679;

        public FactionRecruitPublish_Re() : base(19679, 0)
        {
        }

        /// <summary>
        /// Writes the long timestamp or the int count for their exact names; any other name leaves
        /// the stream alone and returns false.
        /// </summary>
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "last_recruit_publish_time")
            {
                __os__.marshal(last_recruit_publish_time);
                return true;
            }
            else if (fieldName == "recruit_publish_count")
            {
                __os__.marshal(recruit_publish_count);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The read widths must stay long and int to match the writes, or the second field is
        /// decoded from the wrong bytes.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "last_recruit_publish_time")
            {
                last_recruit_publish_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "recruit_publish_count")
            {
                recruit_publish_count = __os__.unmarshal_int();
                return true;
            }

            return false;
        }

        /// <summary>
        /// With a timestamp of 0 and a count of 1, the body reads
        /// ",last_recruit_publish_time:0,recruit_publish_count:1" before the closing "}}".
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRecruitPublish_Re:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            sb.Append(",last_recruit_publish_time:").Append(last_recruit_publish_time);
            sb.Append(",recruit_publish_count:").Append(recruit_publish_count);
            return sb.Append("}}");
        }
    }
}
