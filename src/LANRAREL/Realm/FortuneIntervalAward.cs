/*
 * Carries two ints, activity_id and interval_award_type, as a protocol message. The base Protocol
 * calls MarshalField and UnmarshalField with a field name, and each recognised name maps to one
 * int written by marshal and read back by unmarshal_int. AppendTo prints both values after the
 * type and serial.
 */
using System;
using LANRAREL;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FortuneIntervalAward : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19480;

        public int activity_id = 0;
        public int interval_award_type = 0;

        public FortuneIntervalAward() : base(PROTOCOL_TYPE, 1024){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="activity_id") {
                __os__.marshal(activity_id);
                return true;
            }
            if(fieldName=="interval_award_type") {
                __os__.marshal(interval_award_type);
                return true;
            }
            // A name matching neither field returns false without writing to the stream.
            return false;
        }

        protected override bool UnmarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="activity_id") {
                activity_id = __os__.unmarshal_int();
                return true;
            }
            if(fieldName=="interval_award_type") {
                interval_award_type = __os__.unmarshal_int();
                return true;
            }
            return false;
        }

        /// <summary>
        /// With activity_id 3 and interval_award_type 1, the text ends in
        /// ",activity_id:3,interval_award_type:1}}".
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FortuneIntervalAward:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",activity_id:").Append(activity_id);
            sb.Append(",interval_award_type:").Append(interval_award_type);
            sb.Append("}}");
            return sb;
        }
    }
}
