/*
 * Sends a team id together with an int named rolled_color. Each field is written or read on its
 * own when its name is passed in, with the Int64 and int overloads respectively, and AppendTo
 * prints both after type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportTeamEnter : Protocol
    {
        public Int64 teamid = 0;
        /// <summary>
        /// Plain int with default 0; no range is checked on write or read, so any int value passes
        /// through unchanged.
        /// </summary>
        public int rolled_color = 0;

        public FactionCrystalTransportTeamEnter() : base(PROTOCOL_TYPE, 2048)
        { 
        }

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "teamid")
            {
                __os__.marshal(teamid);
                return true;
            }
            else if(fieldName == "rolled_color")
            {
                // Uses the int overload because rolled_color is declared int.
                __os__.marshal(rolled_color);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            // Names are compared exactly and case-sensitively, so "teamID" or "TeamId" return
            // false.
            if(fieldName == "teamid")
            {
                teamid = __os__.unmarshal_long();
                return true;
            }
            else if(fieldName == "rolled_color")
            {
                rolled_color = __os__.unmarshal_int();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportTeamEnter:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",teamid:").Append(teamid);
            sb.Append(",rolled_color:").Append(rolled_color);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21066;
    }
}
