/*
 * Message carrying one int, restaurant_feast_status, which is written and read under that name and
 * shown by AppendTo after the type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRestaurantReady : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Any int is accepted here; this class assigns no meaning to particular values.
        /// </summary>
        public int restaurant_feast_status = 0;
        public const int PROTOCOL_TYPE = 19772;

        public FactionRestaurantReady() : base(19772, 2048)
        {
        }

        /// <summary>
        /// Writes the int only for the exact name restaurant_feast_status; any other name returns
        /// false.
        /// </summary>
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "restaurant_feast_status")
            {
                __os__.marshal(restaurant_feast_status);
                return true;
            }

            return false;
        }

        /// <summary>
        /// The int read must match the int write above; changing the width means changing both
        /// methods.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "restaurant_feast_status")
            {
                restaurant_feast_status = __os__.unmarshal_int();
                return true;
            }

            return false;
        }

        /// <summary>
        /// A status of 1 appears as ",restaurant_feast_status:1" just before the closing "}}".
        /// </summary>
        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRestaurantReady:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            sb.Append(",restaurant_feast_status:").Append(restaurant_feast_status);
            return sb.Append("}}");
        }
    }

}
