/*
 * Reply message with no payload fields: both hooks return false for any name, and AppendTo prints
 * only the type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRestaurantInvite_Re : LANRAREL.IO.Protocol
    {
        public const int PROTOCOL_TYPE = 19767;

        /// <summary>
        /// Passes 2048 as the second base argument, where the request passes 128; Protocol receives
        /// the value unchanged.
        /// </summary>
        public FactionRestaurantInvite_Re() : base(19767, 2048)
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
            sb.Append("{FactionRestaurantInvite_Re:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            return sb.Append("}}");
        }
    }

}
