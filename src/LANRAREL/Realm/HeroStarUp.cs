/*
 * Carries a request of type 10524 with one hero uuid as a long, which is marshalled and
 * unmarshalled under the name hero_uuid and printed by AppendTo.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroStarUp : Protocol
    {
    
        public const int PROTOCOL_TYPE = 10524;

    
        public Int64 hero_uuid;
        /// <summary>
        /// The uuid defaults to 0. The first base argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroStarUp()
            : base(10524, 128)
        {this.hero_uuid = 0; }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("hero_uuid" == fieldName)
            { __os__.marshal(hero_uuid); return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            // The uuid is read with unmarshal_long to mirror the long written by marshal. Other
            // names return false.
            if ("hero_uuid" == fieldName)
            { hero_uuid = __os__.unmarshal_long(); return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroStarUp:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",hero_uuid:").Append(this.hero_uuid);
            return sb.Append("}}");
        }
    

    }
}
