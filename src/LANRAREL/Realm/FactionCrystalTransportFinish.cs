/*
 * Holds the same carrier record type as the carrier notify message, under a different protocol
 * type. MarshalField and UnmarshalField handle only the name info and return false for anything
 * else. AppendTo lists type, serial and the carrier in that order.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportFinish : Protocol
    {
        public GFactionCrystalTransportCarrier info = new GFactionCrystalTransportCarrier();

        public FactionCrystalTransportFinish() : base(PROTOCOL_TYPE, 1024)
        { 
        }

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "info")
            {
                __os__.marshal(info);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "info")
            {
                // Stores whatever unmarshal returns, cast to GFactionCrystalTransportCarrier, in
                // place of the previous reference.
                info = (GFactionCrystalTransportCarrier)__os__.unmarshal((MarshalData)info);
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportFinish:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",info:").AppendEx((MarshalData)info);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21091;
    }
}
