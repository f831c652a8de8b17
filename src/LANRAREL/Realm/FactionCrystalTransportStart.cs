/*
 * Carries the same two fields as the sail reply, a carrier record and a sail counter, under its
 * own protocol type. MarshalField and UnmarshalField switch on the field name and return false for
 * names they do not own. AppendTo formats type, serial, info and the counter in that order.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportStart : Protocol
    {
        /// <summary>
        /// Set to a new instance, so a freshly built message already has a carrier object to
        /// marshal.
        /// </summary>
        public GFactionCrystalTransportCarrier info = new GFactionCrystalTransportCarrier();
        public int faction_transport_sail_count = 0;

        public FactionCrystalTransportStart() : base(PROTOCOL_TYPE, 1024)
        { 
        }

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "info")
            {
                __os__.marshal(info);
                return true;
            }
            else if(fieldName == "faction_transport_sail_count")
            {
                __os__.marshal(faction_transport_sail_count);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "info")
            {
                info = (GFactionCrystalTransportCarrier)__os__.unmarshal((MarshalData)info);
                return true;
            }
            else if(fieldName == "faction_transport_sail_count")
            {
                // Read with unmarshal_int, the counterpart of the int overload used to write this
                // field.
                faction_transport_sail_count = __os__.unmarshal_int();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportStart:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",info:").AppendEx((MarshalData)info);
            sb.Append(",faction_transport_sail_count:").Append(faction_transport_sail_count);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21090;
    }
}
