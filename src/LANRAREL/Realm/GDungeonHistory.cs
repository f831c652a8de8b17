/*
 * Stores an int dungeonid, a byte star_status, an int count and two shorts, and serialises them by
 * field name through an OctetsStream. Each field is written with the marshal overload for its
 * declared type and read with the matching unmarshal_byte, unmarshal_int or unmarshal_short.
 * Unrecognised names return false. AppendTo prints every field as a number.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GDungeonHistory : MarshalData
    {
        public int dungeonid = 0;
        /// <summary>
        /// Declared as a byte, so marshal picks the byte overload. Widening the field would also
        /// require replacing unmarshal_byte.
        /// </summary>
        public byte star_status = (byte)0;
        public int count = 0;
        /// <summary>
        /// Both today_ fields are shorts and pair with unmarshal_short on read.
        /// </summary>
        public short today_count = (short)0;
        public short today_cash_count = (short)0;
        public GDungeonHistory()
        {
        }
        public override int GetDataType()
        {
            return 41;
        }
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "dungeonid")
            {
                __os__.marshal(dungeonid);
                return true;
            }
            else if (fieldName == "star_status")
            {
                __os__.marshal(star_status);
                return true;
            }
            else if (fieldName == "count")
            {
                __os__.marshal(count);
                return true;
            }
            else if (fieldName == "today_count")
            {
                __os__.marshal(today_count);
                return true;
            }
            else if (fieldName == "today_cash_count")
            {
                __os__.marshal(today_cash_count);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "dungeonid")
            {
                dungeonid = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "star_status")
            {
                star_status = __os__.unmarshal_byte();
                return true;
            }
            else if (fieldName == "count")
            {
                count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "today_count")
            {
                today_count = __os__.unmarshal_short();
                return true;
            }
            else if (fieldName == "today_cash_count")
            {
                today_cash_count = __os__.unmarshal_short();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {

            sb.Append("{GDungeonHistory:{");
            sb.Append("dungeonid:").Append(dungeonid);
            // Append(byte) prints the numeric value, for example 3, not a character.
            sb.Append(",star_status:").Append(star_status);
            sb.Append(",count:").Append(count);
            sb.Append(",today_count:").Append(today_count);
            sb.Append(",today_cash_count:").Append(today_cash_count);
            sb.Append("}}");
            return sb;
        }
    }
}
