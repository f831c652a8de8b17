/*
 * Carries a request of type 10502 with a bool flag, a 64-bit hero uuid and a list of int skill
 * slot ids. The two scalars marshal directly. The list is written as a compact count followed by
 * one int per entry and is rebuilt the same way on read. AppendTo prints the list in brackets, or
 * null when the list is null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class HeroSkillLevelUp : Protocol
    {
    
        public const int PROTOCOL_TYPE = 10502;

    
        public bool patch;
        public Int64 hero_uuid;
        public List<int> skill_slot_id;
        /// <summary>
        /// The list starts empty rather than null. The first base argument repeats PROTOCOL_TYPE.
        /// </summary>
        public HeroSkillLevelUp()
            : base(10502, 512)
        {this.patch = false; this.hero_uuid = 0; this.skill_slot_id = new List<int>(); }

        protected override
        bool MarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("patch" == fieldName)
            { __os__.marshal(patch); return true; }



            if ("hero_uuid" == fieldName)
            { __os__.marshal(hero_uuid); return true; }



            if ("skill_slot_id" == fieldName)
            {
                // A null list is encoded as count 0, so it reads back as an empty list, not null.
                if (skill_slot_id != null)
                {
                    // For slots [1,3] this writes count 2, then the ints 1 and 3, in list order.
                    __os__.compact_uint32((UInt32)(skill_slot_id.Count));
                    for (int e = 0; e < skill_slot_id.Count; e++)
                    {
                        int f = skill_slot_id[e];
                        __os__.marshal(f);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
            return true; }

            return false;
        }

        protected override
        bool UnmarshalField(String fieldName, OctetsStream __os__)
        {
    

            if ("patch" == fieldName)
            { patch = __os__.unmarshal_bool(); return true; }



            if ("hero_uuid" == fieldName)
            { hero_uuid = __os__.unmarshal_long(); return true; }



            if ("skill_slot_id" == fieldName)
            {
                UInt32 d = __os__.uncompact_uint32();
                // The count presizes the list. A count above int.MaxValue turns negative in the
                // cast, and the List constructor then throws ArgumentOutOfRangeException.
                skill_slot_id = new List<int>((int)d);
                for (UInt32 e = 0; e < d; e++)
                {
                    int f = 0;
                    f = __os__.unmarshal_int();
                    // Entries are added in stream order, so both order and duplicate ids survive
                    // the round trip.
                    skill_slot_id.Add(f);
                }
            return true; }

            return false;
        }
        public override StringBuilder  AppendTo(StringBuilder sb)
        {
    
            sb.Append("{HeroSkillLevelUp:{");
            sb.Append("type:").Append(this.GetProtocolType());
            sb.Append(",serial:").Append(this.GetSerial());

            sb.Append(",patch:").Append(this.patch);


            sb.Append(",hero_uuid:").Append(this.hero_uuid);


            sb.Append(",skill_slot_id:");
            if (skill_slot_id != null)
            {
                sb.Append('[');
                for (int b = 0; b < skill_slot_id.Count; b++)
                {
                    // A comma goes before every element except index 0, which gives [1,3]. An
                    // empty list prints [].
                    if (b != 0) sb.Append(',');
                    sb.Append(skill_slot_id[b]);
                }
                sb.Append(']');
            }
            else
            {
                sb.Append("null");
            }
            return sb.Append("}}");
        }
    

    }
}
