/*
 * Carries a request of type 11631 with no fields. MarshalField and UnmarshalField return false for
 * every name, and AppendTo prints only the type and serial.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroTrialAssistPartner : Protocol
    {
    
        public const int PROTOCOL_TYPE = 11631;

    
        public HeroTrialAssistPartner()
            : base(11631, 1024)
        {}

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroTrialAssistPartner:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            return sb.Append("}}");
        }
    

    }
}
