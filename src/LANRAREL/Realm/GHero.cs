/*
 * Carries one hero's state: ids, level and experience, grade and star values, a one-byte
 * main_partner, a troop position, a list of skill-slot levels, three flags and an augite id. It
 * converts that state to and from an OctetsStream by field name. MarshalField and UnmarshalField
 * recognise thirteen names and pair each field with the stream call of its own width: long for
 * uuid and exp, byte for main_partner, bool for the flags, int for the rest, and a compact length
 * plus ints for skill_slots_level. Any other name returns false. AppendTo prints all fields in
 * declaration order.
 */
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{

    // 武将网络传输数据结构
    public class GHero : LANRAREL.Common.MarshalData
    {
        public long uuid = 0; // 武将 uuid
        public int heroid = 0; // 武将 id
        public int level = 0; // 武将等级
        public long exp = 0; // 武将经验
        public int grade = 0; // 武将进度（突破的阶级信息）
        public int upstar = 0; // 武将升星的阶级信息
        /// <summary>
        /// A byte, so it ranges from 0 to 255 and uses the byte overloads on both sides; widening
        /// it would require changing both the write and the read.
        /// </summary>
        public byte main_partner = 0;
        public int troops_index = 0; // 武将所在的位置
        /// <summary>
        /// Starts empty rather than null; a null value is still written, as count 0, and reads back
        /// as an empty list.
        /// </summary>
        public List<int> skill_slots_level = new List<int>(); // 每个技能的等级: 主技能一级 ， 技能2 ，3，4，5
        public bool is_delete = false; // 武将删除标志
        public bool is_new = false; // 是否是新武将
        public bool is_fragment = false; // 碎片 不应该清理
        public int augite_id = 0; // 技能宝石 可以为0

        public GHero() { }


        public override int GetDataType()
        {
            // Fixed code for this type, different from every other code returned in this document.
            return 6;
        }


        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if ("uuid" == fieldName)
            {
                // uuid and exp are longs and are written as 64-bit values; the remaining numbers
                // are ints except main_partner.
                __os__.marshal(uuid);
                return true;
            }
            else if ("heroid" == fieldName)
            {
                __os__.marshal(heroid);
                return true;
            }
            else if ("level" == fieldName)
            {
                __os__.marshal(level);
                return true;
            }
            else if ("exp" == fieldName)
            {
                __os__.marshal(exp);
                return true;
            }
            else if ("grade" == fieldName)
            {
                __os__.marshal(grade);
                return true;
            }
            else if ("upstar" == fieldName)
            {
                __os__.marshal(upstar);
                return true;
            }
            else if ("main_partner" == fieldName)
            {
                // Because the field is a byte, overload resolution picks the byte form of marshal,
                // and it must stay matched with unmarshal_byte.
                __os__.marshal(main_partner);
                return true;
            }
            else if ("troops_index" == fieldName)
            {
                __os__.marshal(troops_index);
                return true;
            }
            else if ("skill_slots_level" == fieldName)
            {
                if (null != skill_slots_level)
                {
                    // For example, levels [1, 3, 2] write compact 3 and then the ints 1, 3 and 2
                    // in list order.
                    __os__.compact_uint32((uint)skill_slots_level.Count);
                    foreach (int __v in skill_slots_level)
                    {
                        __os__.marshal(__v);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if ("is_delete" == fieldName)
            {
                __os__.marshal(is_delete);
                return true;
            }
            else if ("is_new" == fieldName)
            {
                __os__.marshal(is_new);
                return true;
            }
            else if ("is_fragment" == fieldName)
            {
                __os__.marshal(is_fragment);
                return true;
            }
            else if ("augite_id" == fieldName)
            {
                __os__.marshal(augite_id);
                return true;
            }
            else
            {
                // A name outside the thirteen fields writes nothing and returns false.
                return false;
            }
        }


        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if ("uuid" == fieldName)
            {
                uuid = __os__.unmarshal_long();
                return true;
            }
            else if ("heroid" == fieldName)
            {
                heroid = __os__.unmarshal_int();
                return true;
            }
            else if ("level" == fieldName)
            {
                level = __os__.unmarshal_int();
                return true;
            }
            else if ("exp" == fieldName)
            {
                exp = __os__.unmarshal_long();
                return true;
            }
            else if ("grade" == fieldName)
            {
                grade = __os__.unmarshal_int();
                return true;
            }
            else if ("upstar" == fieldName)
            {
                upstar = __os__.unmarshal_int();
                return true;
            }
            else if ("main_partner" == fieldName)
            {
                // Reads one byte, mirroring the byte write above.
                main_partner = __os__.unmarshal_byte();
                return true;
            }
            else if ("troops_index" == fieldName)
            {
                troops_index = __os__.unmarshal_int();
                return true;
            }
            else if ("skill_slots_level" == fieldName)
            {
                {
                    // The list is replaced with a new one sized to the prefix and filled with
                    // exactly that many ints, so any earlier levels are discarded.
                    uint size = __os__.uncompact_uint32();
                    skill_slots_level = new List<int>((int)size);
                    for (uint i = 0; i < size; ++i)
                    {
                        int __v = default(int);
                        __v = __os__.unmarshal_int();
                        skill_slots_level.Add(__v);
                    }
                }
                return true;
            }
            else if ("is_delete" == fieldName)
            {
                // The three flags are each read with unmarshal_bool, matching their bool writes.
                is_delete = __os__.unmarshal_bool();
                return true;
            }
            else if ("is_new" == fieldName)
            {
                is_new = __os__.unmarshal_bool();
                return true;
            }
            else if ("is_fragment" == fieldName)
            {
                is_fragment = __os__.unmarshal_bool();
                return true;
            }
            else if ("augite_id" == fieldName)
            {
                augite_id = __os__.unmarshal_int();
                return true;
            }
            else
            {
                // Unknown names consume no bytes.
                return false;
            }
        }


        /// <summary>
        /// Returns the same builder after appending; the byte prints as a number and the bools as
        /// True or False, as in ,main_partner:1 and ,is_new:True.
        /// </summary>
        override public System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
        {
            sb.Append("{GHero:{");
            sb.Append("uuid:").Append(uuid);
            sb.Append(",heroid:").Append(heroid);
            sb.Append(",level:").Append(level);
            sb.Append(",exp:").Append(exp);
            sb.Append(",grade:").Append(grade);
            sb.Append(",upstar:").Append(upstar);
            sb.Append(",main_partner:").Append(main_partner);
            sb.Append(",troops_index:").Append(troops_index);
            sb.Append(",skill_slots_level:");
            if (null != skill_slots_level)
            {
                sb.Append('[');
                for (int i = 0; i < skill_slots_level.Count; ++i)
                {
                    // A comma goes before each level after the first, so [1,3,2] has no trailing
                    // separator.
                    if (i != 0)
                        sb.Append(',');
                    sb.Append(skill_slots_level[i]);
                }
                sb.Append("]");
            }
            else
            {
                // A null list prints as null, while an empty list prints as [].
                sb.Append("null");
            }
            sb.Append(",is_delete:").Append(is_delete);
            sb.Append(",is_new:").Append(is_new);
            sb.Append(",is_fragment:").Append(is_fragment);
            sb.Append(",augite_id:").Append(augite_id);
            sb.Append("}}");
            return sb;
        }

    }

}
