/*
 * Pushes one team record named info, the same GFactionCrystalTransportTeam type the enter and kick
 * replies carry, under its own protocol type.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportTeamNotify : Protocol
    {
        public GFactionCrystalTransportTeam info = new GFactionCrystalTransportTeam();

        /// <summary>
        /// Second base argument is 2048, twice the 1024 used by most messages in this set.
        /// </summary>
        public FactionCrystalTransportTeamNotify() : base(PROTOCOL_TYPE, 2048)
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
                // Takes the value unmarshal returns rather than relying on the passed-in instance
                // being filled.
                info = (GFactionCrystalTransportTeam)__os__.unmarshal((MarshalData)info);
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportTeamNotify:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // info is rendered through AppendEx rather than Append.
            sb.Append(",info:").AppendEx((MarshalData)info);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21194;
    }
}
