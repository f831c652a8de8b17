/*
 * Carries a request of type 11625 with one 64-bit role uuid, which is marshalled, unmarshalled and
 * printed under the name role_uuid.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroTrialAssistRequest : Protocol
    {
    
        public const int PROTOCOL_TYPE = 11625;

    
        public Int64 role_uuid;
        /// <summary>
        /// role_uuid defaults to 0. The first base argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroTrialAssistRequest()
            : base(11625, 1024)
        {this.role_uuid = 0; }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("role_uuid" == fieldName)
            { __os__.marshal(role_uuid); return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            // The uuid is read as a long to mirror the long written by MarshalField. Other names
            // return false.
            if ("role_uuid" == fieldName)
            { role_uuid = __os__.unmarshal_long(); return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroTrialAssistRequest:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",role_uuid:").Append(this.role_uuid);
            return sb.Append("}}");
        }
    

    }
}
