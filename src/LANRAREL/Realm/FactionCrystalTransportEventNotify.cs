/*
 * Carries one GFactionCrystalTransportEvent record, named info, under its own protocol type. The
 * two marshal overrides move that record whole through the stream when asked for the name info.
 * AppendTo prints type, serial and the record.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportEventNotify : Protocol
    {
        public GFactionCrystalTransportEvent info = new GFactionCrystalTransportEvent();

        public FactionCrystalTransportEventNotify() : base(PROTOCOL_TYPE, 2048)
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
                // The current info instance is handed to unmarshal, and the value returned, cast
                // back to the event type, becomes the field.
                info = (GFactionCrystalTransportEvent)__os__.unmarshal((MarshalData)info);
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportEventNotify:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",info:").AppendEx((MarshalData)info);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21195;
    }
}
