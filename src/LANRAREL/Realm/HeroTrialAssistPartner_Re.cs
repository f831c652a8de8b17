using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    /// <summary>
    /// Holds a reply of type 11632 with a 64-bit role uuid and an int level id. Both fields are
    /// marshalled and unmarshalled by name, and AppendTo prints them in that order.
    /// </summary>
    public class HeroTrialAssistPartner_Re : Protocol
    {
    
        public const int PROTOCOL_TYPE = 11632;

    
        public Int64 role_uuid;
        public int level_id;
        /// <summary>
        /// Both fields start at 0. The first base argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroTrialAssistPartner_Re()
            : base(11632, 20480)
        {this.role_uuid = 0; this.level_id = 0; }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("role_uuid" == fieldName)
            { __os__.marshal(role_uuid); return true; }



            if ("level_id" == fieldName)
            { __os__.marshal(level_id); return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            // role_uuid is read with unmarshal_long and level_id with unmarshal_int, matching the
            // long and int that MarshalField writes.
            if ("role_uuid" == fieldName)
            { role_uuid = __os__.unmarshal_long(); return true; }



            if ("level_id" == fieldName)
            { level_id = __os__.unmarshal_int(); return true; }

            // Names other than these two return false.
            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroTrialAssistPartner_Re:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",role_uuid:").Append(this.role_uuid);


            sb.Append(",level_id:").Append(this.level_id);
            return sb.Append("}}");
        }
    

    }
}
