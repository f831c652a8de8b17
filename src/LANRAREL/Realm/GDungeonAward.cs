/*
 * Holds money and exp as longs, ether as an int and a list of GBonus, and serialises them by field
 * name through an OctetsStream. The list is written as a compact count and then each bonus. It is
 * read back into a new list, with a new GBonus per element. Unrecognised names return false in
 * both directions. AppendTo prints the scalars and the list, giving null for a null list and []
 * for an empty one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GDungeonAward : MarshalData
    {
        /// <summary>
        /// money and exp are longs while ether is an int. The marshal overload follows the declared
        /// type, so a type change must be matched by the unmarshal call.
        /// </summary>
        public long money = 0L;
        public long exp = 0L;
        public int ether = 0;
        public List<GBonus> award_bonuses = new List<GBonus>();
        public GDungeonAward()
        {
        }
        public override int GetDataType()
        {
            return 43;
        }
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "money")
            {
                __os__.marshal(money);
                return true;
            }
            else if (fieldName == "exp")
            {
                __os__.marshal(exp);
                return true;
            }
            else if (fieldName == "ether")
            {
                __os__.marshal(ether);
                return true;
            }
            else if (fieldName == "award_bonuses")
            {
                // Null and empty both write count 0, so they cannot be told apart after a read.
                // Both read back as an empty list.
                if (null != award_bonuses)
                {
                    __os__.compact_uint32((uint)award_bonuses.Count);
                    for (int __i__ = 0; __i__ < award_bonuses.Count; ++ __i__)
                    {
                        __os__.marshal(award_bonuses[__i__]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "money")
            {
                money = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "exp")
            {
                exp = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "ether")
            {
                ether = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "award_bonuses")
            {
                // Example: a stored count of 2 yields two new GBonus objects, each filled by
                // unmarshal and added in stored order.
                uint __len__ = __os__.uncompact_uint32();
                award_bonuses = new List<GBonus>((int)__len__);
                for(int __i__ = 0; __i__ < __len__; ++ __i__)
                {
                    GBonus __v__ = new GBonus();
                    __v__ = (GBonus)__os__.unmarshal(__v__);
                    award_bonuses.Add(__v__);
                }
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {

            sb.Append("{GDungeonAward:{");
            sb.Append("money:").Append(money);
            sb.Append(",exp:").Append(exp);
            sb.Append(",ether:").Append(ether);
            sb.Append(",award_bonuses:");
            if (null != award_bonuses)
            {
                sb.Append('[');
                for (int i = 0; i < award_bonuses.Count; ++ i)
                {
                    // A comma goes only before the second and later bonuses.
                    if (i != 0)
                            sb.Append(',');
                    sb.AppendEx(award_bonuses[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }
    }
}
