/*
 * Holds one int, fund_buy_count, as a protocol message. The base Protocol asks for it by name,
 * MarshalField writes it and UnmarshalField reads it back through an OctetsStream, and AppendTo
 * prints it after the type and serial.
 */
using System;
using LANRAREL;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class FortuneGrowFundEnter_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19485;

        /// <summary>
        /// Stays 0 until set or until a read of the "fund_buy_count" field overwrites it.
        /// </summary>
        public int fund_buy_count = 0;

        public FortuneGrowFundEnter_Re() : base(PROTOCOL_TYPE, 1024){}

        protected override bool MarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="fund_buy_count") {
                __os__.marshal(fund_buy_count);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(String fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if(fieldName=="fund_buy_count") {
                // unmarshal_int mirrors the int overload of marshal used above, so the two must
                // keep the same width.
                fund_buy_count = __os__.unmarshal_int();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FortuneGrowFundEnter_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",fund_buy_count:").Append(fund_buy_count);
            sb.Append("}}");
            return sb;
        }
    }
}
