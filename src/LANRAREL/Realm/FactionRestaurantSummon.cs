/*
 * Request message carrying an int index and an opaque Octets payload, with the same wire layout as
 * FactionRestaurantSitDown but under protocol type 19768. AppendTo prints both fields after the
 * type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRestaurantSummon : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// No bounds are checked here; any int is written unchanged.
        /// </summary>
        public int index = 0;
        /// <summary>
        /// Each instance gets its own new Octets; the payload is passed through without inspection.
        /// </summary>
        public Octets data = new Octets();
        public const int PROTOCOL_TYPE = 19768;

        public FactionRestaurantSummon() : base(19768, 128)
        {
        }

        /// <summary>
        /// Writes index as an int and data as Octets for their exact names; any other name leaves
        /// the stream untouched and returns false.
        /// </summary>
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "index")
            {
                __os__.marshal(index);
                return true;
            }
            else if (fieldName == "data")
            {
                __os__.marshal(data);
                return true;
            }

            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "index")
            {
                index = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "data")
            {
                // The field is replaced by the Octets the stream returns rather than filled in
                // place.
                data = __os__.unmarshal_Octets();
                return true;
            }

            return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRestaurantSummon:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            // An index of 0 appears as ",index:0", and the payload is then rendered by AppendEx
            // after ",data:".
            sb.Append(",index:").Append(index);
            sb.Append(",data:").AppendEx(data);
            return sb.Append("}}");
        }
    }

}
