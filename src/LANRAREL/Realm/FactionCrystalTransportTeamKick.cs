/*
 * Identifies one role by a 64-bit roleid, its only field, under this protocol type.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportTeamKick : Protocol
    {
        public Int64 roleid = 0;

        /// <summary>
        /// Passes 128 as the second base argument, as the be-kick message does.
        /// </summary>
        public FactionCrystalTransportTeamKick() : base(PROTOCOL_TYPE, 128)
        { 
        }

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "roleid")
            {
                __os__.marshal(roleid);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "roleid")
            {
                // roleid is read as a long, mirroring the Int64 overload that writes it; any name
                // other than roleid returns false.
                roleid = __os__.unmarshal_long();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionCrystalTransportTeamKick:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",roleid:").Append(roleid);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21070;
    }
}
