/*
 * Request carrying one long named version, written and read under that name, which AppendTo prints
 * after the type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm
{
    public class FactionRestaurantMessagesGet : LANRAREL.IO.Protocol
    {
        /// <summary>
        /// Sent as 64-bit; FactionRestaurantMessagesGet_Re has a field of the same name and type.
        /// </summary>
        public long version = 0;
        public const int PROTOCOL_TYPE = 19760;

        public FactionRestaurantMessagesGet() : base(19760, 128)
        {
        }

        /// <summary>
        /// Writes version only for that exact name; any other name returns false with nothing
        /// written.
        /// </summary>
        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "version")
            {
                __os__.marshal(version);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reading with unmarshal_long matches the long write; a narrower read would misalign the
        /// rest of the stream.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "version")
            {
                version = __os__.unmarshal_long();
                return true;
            }

            return false;
        }

        public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{FactionRestaurantMessagesGet:{");
            sb.Append("type:").Append(GetProtocolType()).Append(",serial:").Append(GetSerial());
            sb.Append(",version:").Append(version);
            return sb.Append("}}");
        }
    }

}
