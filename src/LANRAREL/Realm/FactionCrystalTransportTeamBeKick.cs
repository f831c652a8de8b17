/*
 * Names one team by its 64-bit id under this protocol type; teamid is the only field, and AppendTo
 * prints it after type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportTeamBeKick : Protocol
    {
        public Int64 teamid = 0;

        /// <summary>
        /// Passes PROTOCOL_TYPE and 128 to the Protocol base; this is a smaller second argument
        /// than the 1024 or 2048 most sibling messages give.
        /// </summary>
        public FactionCrystalTransportTeamBeKick() : base(PROTOCOL_TYPE, 128)
        { 
        }

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "teamid")
            {
                __os__.marshal(teamid);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "teamid")
            {
                // The id is read back with unmarshal_long, matching the Int64 write in
                // MarshalField.
                teamid = __os__.unmarshal_long();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportTeamBeKick:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",teamid:").Append(teamid);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21092;
    }
}
