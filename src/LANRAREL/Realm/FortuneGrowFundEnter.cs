/*
 * Holds a single int, activity_id, as a protocol message. The base Protocol marshals and
 * unmarshals it by field name through an OctetsStream, and AppendTo builds a text form after the
 * type and serial.
 */
using System;
using LANRAREL;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FortuneGrowFundEnter : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19484;

        /// <summary>
        /// Defaults to 0, which is the value written if nothing sets it before marshalling.
        /// </summary>
        public int activity_id = 0;

        public FortuneGrowFundEnter() : base(PROTOCOL_TYPE, 1024){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="activity_id") {
                __os__.marshal(activity_id);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="activity_id") {
                // Reads an int with unmarshal_int to match the int written by
                // marshal(activity_id); changing the field's type means changing both sides
                // together.
                activity_id = __os__.unmarshal_int();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FortuneGrowFundEnter:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",activity_id:").Append(activity_id);
            sb.Append("}}");
            return sb;
        }
    }
}
