/*
 * Carries a request of type 11102 with a single hero uuid as a 64-bit integer, and marshals,
 * unmarshals and prints that one field by name.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroReborn : Protocol
    {
    
        public const int PROTOCOL_TYPE = 11102;

    
        public Int64 hero_uuid;
        /// <summary>
        /// hero_uuid defaults to 0. The first base argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroReborn()
            : base(11102, 512)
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
    

            // The uuid is read back with unmarshal_long to match the long that marshal writes,
            // which keeps the full 64-bit value.
            if ("hero_uuid" == fieldName)
            { hero_uuid = __os__.unmarshal_long(); return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroReborn:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",hero_uuid:").Append(this.hero_uuid);
            return sb.Append("}}");
        }
    

    }
}
