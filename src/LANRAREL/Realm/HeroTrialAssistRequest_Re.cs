/*
 * Holds a reply of type 11626 with one int assist_retcode, which is marshalled and unmarshalled by
 * name and printed as a raw number by AppendTo.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroTrialAssistRequest_Re : Protocol
    {
    
        public const int PROTOCOL_TYPE = 11626;

    
        public int assist_retcode;
        /// <summary>
        /// assist_retcode starts at 0 until set. The first base argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroTrialAssistRequest_Re()
            : base(11626, 20480)
        { this.assist_retcode = 0; }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("assist_retcode" == fieldName)
            { __os__.marshal(assist_retcode); return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            // The code is read as an int, matching the int written by MarshalField. Other names
            // return false.
            if ("assist_retcode" == fieldName)
            { assist_retcode = __os__.unmarshal_int(); return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroTrialAssistRequest_Re:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",assist_retcode:").Append(this.assist_retcode);
            return sb.Append("}}");
        }
    

    }
}
