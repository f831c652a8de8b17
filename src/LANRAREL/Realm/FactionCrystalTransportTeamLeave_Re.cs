/*
 * Empty reply: no field name is recognised by either marshal override. Its text form holds just
 * the type and serial, and 0 is passed as the second base argument.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportTeamLeave_Re : Protocol
    {

        public FactionCrystalTransportTeamLeave_Re() : base(PROTOCOL_TYPE, 0)
        { 
        }

        /// <summary>
        /// Returns false for every name; this class contributes no field data of its own.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            // Produces {FactionCrystalTransportTeamLeave_Re:{type:…,serial:…}}.
            sb.Append("{FactionCrystalTransportTeamLeave_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21069;
    }
}
