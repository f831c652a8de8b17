/*
 * Carries a request of type 11150 naming a source hero by a 64-bit uuid and a target by an int id,
 * and marshals, unmarshals and prints those two fields by name.
 */
using System;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroMirrorShift : Protocol
    {
    
        public const int PROTOCOL_TYPE = 11150;

    
        public Int64 from_hero_uuid;
        public int to_hero_id;
        /// <summary>
        /// Both fields start at 0 until the caller sets them. The first base argument repeats
        /// PROTOCOL_TYPE.
        /// </summary>
        public HeroMirrorShift()
            : base(11150, 512)
        {this.from_hero_uuid = 0; this.to_hero_id = 0; }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("from_hero_uuid" == fieldName)
            { __os__.marshal(from_hero_uuid); return true; }



            if ("to_hero_id" == fieldName)
            { __os__.marshal(to_hero_id); return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            // The long written by marshal is read with unmarshal_long, and to_hero_id pairs the
            // same way with unmarshal_int, so the reader consumes exactly what the writer wrote
            // for each name.
            if ("from_hero_uuid" == fieldName)
            { from_hero_uuid = __os__.unmarshal_long(); return true; }



            if ("to_hero_id" == fieldName)
            { to_hero_id = __os__.unmarshal_int(); return true; }

            // Any other field name is not handled here and returns false.
            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroMirrorShift:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",from_hero_uuid:").Append(this.from_hero_uuid);


            sb.Append(",to_hero_id:").Append(this.to_hero_id);
            return sb.Append("}}");
        }
    

    }
}
