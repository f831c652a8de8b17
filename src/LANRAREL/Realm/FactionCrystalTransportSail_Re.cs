/*
 * Replies with one carrier record and an int counter. Both fields are written and read by name:
 * info as a nested record through the generic marshal and unmarshal pair,
 * faction_transport_sail_count as a plain int. AppendTo lists them after type and serial and hands
 * the carrier's text to AppendEx.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportSail_Re : Protocol
    {
        public GFactionCrystalTransportCarrier info = new GFactionCrystalTransportCarrier();
        /// <summary>
        /// Defaults to 0 until the sender sets it or UnmarshalField reads it; no range is checked
        /// in this class.
        /// </summary>
        public int faction_transport_sail_count = 0;

        public FactionCrystalTransportSail_Re() : base(PROTOCOL_TYPE, 1024)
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
                // The existing info object is passed to unmarshal, and the returned object, cast
                // to the carrier type, replaces the field.
                info = (GFactionCrystalTransportCarrier)__os__.unmarshal((MarshalData)info);
                return true;
            }
            else if(fieldName == "faction_transport_sail_count")
            {
                faction_transport_sail_count = __os__.unmarshal_int();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportSail_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",info:").AppendEx((MarshalData)info);
            sb.Append(",faction_transport_sail_count:").Append(faction_transport_sail_count);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21057;
    }
}
