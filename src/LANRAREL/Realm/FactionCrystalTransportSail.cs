/*
 * Sends a team id, a boolean flag and an opaque byte block as three separately named fields.
 * MarshalField and UnmarshalField map each name to the matching typed write or read: a 64-bit
 * integer, a boolean and an Octets block. AppendTo prints all three after type and serial.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportSail : Protocol
    {
        public Int64 teamid = 0;
        public Boolean immediate = false;
        /// <summary>
        /// Opaque bytes; nothing in this class interprets their contents, and they pass through the
        /// stream as one Octets value.
        /// </summary>
        public Octets data = new Octets();

        public FactionCrystalTransportSail() : base(PROTOCOL_TYPE, 1024)
        { 
        }

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "teamid")
            {
                __os__.marshal(teamid);
                return true;
            }
            else if(fieldName == "immediate")
            {
                __os__.marshal(immediate);
                return true;
            }
            else if(fieldName == "data")
            {
                __os__.marshal(data);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "teamid")
            {
                // The read must use the same width as the write: teamid is an Int64, so
                // unmarshal_long pairs with the Int64 marshal overload.
                teamid = __os__.unmarshal_long();
                return true;
            }
            else if(fieldName == "immediate")
            {
                immediate = __os__.unmarshal_bool();
                return true;
            }
            else if(fieldName == "data")
            {
                data = __os__.unmarshal_Octets();
                return true;
            }
            // Any name not matched above falls through to false.
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportSail:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",teamid:").Append(teamid);
            sb.Append(",immediate:").Append(immediate);
            sb.Append(",data:").AppendEx(data);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21056;
    }
}
