/*
 * Carries a faction id and an int amount in a message of type 0x00004D06. Each field is written
 * and read by name with a fixed width: long for factionid, int for amount. AppendTo prints both
 * fields.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
    public class FactionMemberDonate : Protocol
    {
        public new const int PROTOCOL_TYPE = 0x00004D06;
 
        public long factionid = 0;
        /// <summary>
        /// An int, so anything beyond int range cannot be carried in this field.
        /// </summary>
        public int amount = 0;

        /// <summary>
        /// The type passed here must equal PROTOCOL_TYPE. The 128 is handed to the base as is.
        /// </summary>
        public FactionMemberDonate() : base(0x00004D06, 128)
        {
        }

        protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                __os__.marshal(factionid);
                return true;
            }
            if (fieldName == "amount")
            {
                __os__.marshal(amount);
                return true;
            }
            // Any name besides factionid and amount returns false.
            return false;
        }

        protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
        {
            if (fieldName == "factionid")
            {
                factionid = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "amount")
            {
                // Read as an int to match the write. Switching either side alone would misread
                // every field after it.
                amount = __os__.unmarshal_int();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo(StringBuilder sb)
        {
        	sb.Append("{FactionMemberDonate:{");
        	sb.Append("type:").Append(GetProtocolType());
        	sb.Append(",serial:").Append(GetSerial());
        	sb.Append(",factionid:").Append(factionid);
        	sb.Append(",amount:").Append(amount);
        	sb.Append("}}");
            return sb;
        }
    }
}
