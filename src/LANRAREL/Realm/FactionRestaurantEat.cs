/*
 * Request message with no fields of its own: both field hooks return false for any name, so
 * AppendTo shows only the type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRestaurantEat : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Repeats the first base constructor argument; keep the two equal.
        /// </summary>
        public const int PROTOCOL_TYPE = 19770;

        public FactionRestaurantEat() : base(19770, 128)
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
            sb.Append("{FactionRestaurantEat:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            return sb.Append("}}");
        }
    }

}
