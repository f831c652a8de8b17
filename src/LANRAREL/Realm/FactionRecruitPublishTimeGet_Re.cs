/*
 * Reply carrying two values, a long last_recruit_publish_time and an int recruit_publish_count.
 * Each value is written and read under its own name with matching widths, and AppendTo lists both
 * after the type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRecruitPublishTimeGet_Re : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Travels as a 64-bit long; this class does not fix its unit or epoch.
        /// </summary>
        public long last_recruit_publish_time = 0;  // 这个是个时间戳。
        public int recruit_publish_count = 0;  // 在一定时间内发送的次数。
        public const int PROTOCOL_TYPE = 19663;

        /// <summary>
        /// Passes 0 as the second base argument, where the request above passes 64; Protocol
        /// receives either value unchanged.
        /// </summary>
        public FactionRecruitPublishTimeGet_Re() : base(19663, 0)
        {
        }

        /// <summary>
        /// Known names write their value and return true; any other name writes nothing and returns
        /// false.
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
        /// The reads use unmarshal_long and unmarshal_int to match the long and int writes above;
        /// widening the count to long means changing both branches together.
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
        /// For a stored count of 3, the text ends with ",recruit_publish_count:3}}".
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRecruitPublishTimeGet_Re:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            sb.Append(",last_recruit_publish_time:").Append(last_recruit_publish_time);
            sb.Append(",recruit_publish_count:").Append(recruit_publish_count);
            return sb.Append("}}");
        }
    }
}
