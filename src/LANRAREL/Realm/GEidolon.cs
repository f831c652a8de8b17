/*
 * Holds a long uuid, an int eidolon_id, a byte equip, and ints star and level, and serialises each
 * by field name through an OctetsStream. The write side uses the marshal overload for each
 * declared type. The read side must call the matching unmarshal_long, unmarshal_int or
 * unmarshal_byte. AppendTo prints all five as numbers.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GEidolon : MarshalData
    {
        public long uuid = 0L;
        public int eidolon_id = 0;
        /// <summary>
        /// A byte, not a bool, so it is written and read as a byte value and printed as a number.
        /// </summary>
        public byte equip = (byte)0;
        public int star = 0;
        public int level = 0;
        public GEidolon()
        {
        }
        public override int GetDataType()
        {
            return 37;
        }
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "uuid")
            {
                __os__.marshal(uuid);
                return true;
            }
            else if (fieldName == "eidolon_id")
            {
                __os__.marshal(eidolon_id);
                return true;
            }
            else if (fieldName == "equip")
            {
                __os__.marshal(equip);
                return true;
            }
            else if (fieldName == "star")
            {
                __os__.marshal(star);
                return true;
            }
            else if (fieldName == "level")
            {
                __os__.marshal(level);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Five names are recognised. Any other name returns false and leaves the fields unchanged.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "uuid")
            {
                uuid = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "eidolon_id")
            {
                eidolon_id = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "equip")
            {
                equip = __os__.unmarshal_byte();
                return true;
            }
            else if (fieldName == "star")
            {
                star = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "level")
            {
                level = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {

            sb.Append("{GEidolon:{");
            sb.Append("uuid:").Append(uuid);
            sb.Append(",eidolon_id:").Append(eidolon_id);
            sb.Append(",equip:").Append(equip);
            sb.Append(",star:").Append(star);
            sb.Append(",level:").Append(level);
            sb.Append("}}");
            return sb;
        }
    }
}
