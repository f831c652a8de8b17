/*
 * Carries a single 64-bit teamid under this protocol type.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportTeamLeave : Protocol
    {
        public Int64 teamid = 0;

        /// <summary>
        /// Second base argument here is 2048, as for the enter request and the team notify.
        /// </summary>
        public FactionCrystalTransportTeamLeave() : base(PROTOCOL_TYPE, 2048)
        { 
        }

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            // Only the exact name teamid is handled; it is written with the Int64 overload and
            // read back with unmarshal_long.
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
                teamid = __os__.unmarshal_long();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportTeamLeave:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // Prints the raw id: teamid 5 appears as ,teamid:5 after the serial.
            sb.Append(",teamid:").Append(teamid);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21068;
    }
}
