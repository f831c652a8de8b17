/*
 * Asks by a 64-bit factionId, its only field, under a protocol type outside the 21xxx range the
 * crystal transport messages use. The two marshal overrides handle only that name.
 */
using LANRAREL.IO;
using LANRAREL.Common;
using System;
using System.Text;

namespace LANRAREL.Realm
{
    public class FactionDataGet : Protocol
    {
        public Int64 factionId = 0;

        /// <summary>
        /// Passes 4096, the largest second base argument among these messages.
        /// </summary>
        public FactionDataGet() : base(PROTOCOL_TYPE, 4096)
        { 
        }

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "factionId")
            {
                __os__.marshal(factionId);
                return true;
            }
            return false;
        }

        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if(fieldName == "factionId")
            {
                // Read with unmarshal_long to pair with the Int64 write; other names return false.
                factionId = __os__.unmarshal_long();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{FactionDataGet:{");
            sb.Append("type:").Append(GetProtocolType());
            sb.Append(",serial:").Append(GetSerial());
            // factionId 7, for example, prints as ,factionId:7.
            sb.Append(",factionId:").Append(factionId);
            sb.Append("}}");
            return sb;
        }

        public const int PROTOCOL_TYPE = 10016;
    }
}
