/*
 * Wraps one GFactionCrystalTransportCarrier record, named info, as a network message. Marshalling
 * works by field name: MarshalField writes info to the stream, UnmarshalField replaces it with
 * what the stream gives back, and AppendTo renders type, serial and info as text.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportCarrierNotify : Protocol
    {
        public GFactionCrystalTransportCarrier info = new GFactionCrystalTransportCarrier();

        public FactionCrystalTransportCarrierNotify() : base(PROTOCOL_TYPE, 1024)
        { 
        }

        /// <summary>
        /// Returns true only for the exact name info; any other name returns false and is left
        /// unhandled here.
        /// </summary>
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
                info = (GFactionCrystalTransportCarrier)__os__.unmarshal((MarshalData)info);
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportCarrierNotify:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",info:").AppendEx((MarshalData)info);
            sb.Append("}}");
            return sb;
        }

        /// <summary>
        /// Type code this class passes to the Protocol base constructor.
        /// </summary>
        public const int PROTOCOL_TYPE = 21093;
    }
}
