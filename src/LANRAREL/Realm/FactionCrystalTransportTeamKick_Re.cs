/*
 * Answers with a single nested team record named info, written and read whole through the stream's
 * generic marshal and unmarshal.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionCrystalTransportTeamKick_Re : Protocol
    {
        public GFactionCrystalTransportTeam info = new GFactionCrystalTransportTeam();

        /// <summary>
        /// Second base argument is 0, the same value the enter and leave replies pass.
        /// </summary>
        public FactionCrystalTransportTeamKick_Re() : base(PROTOCOL_TYPE, 0)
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
                // The field takes whatever unmarshal returns, cast to
                // GFactionCrystalTransportTeam.
                info = (GFactionCrystalTransportTeam)__os__.unmarshal((MarshalData)info);
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            // Text form: {FactionCrystalTransportTeamKick_Re:{type:…,serial:…,info:…}}, with info
            // expanded by AppendEx.
            sb.Append("{FactionCrystalTransportTeamKick_Re:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            sb.Append(",info:").AppendEx((MarshalData)info);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 21071;
    }
}
