/*
 * Carries three ints, a type, an id and a count, and writes or reads each one on an OctetsStream
 * by field name, returning false for any name it does not know. AppendTo prints them as
 * {GBonus:{bonus_type:..,bonus_id:..,bonus_count:..}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GBonus : MarshalData
    {
        public GBonus()
		{
		}
        /// <summary>
        /// Fixed type code 45. Each class in this document returns a different code.
        /// </summary>
        public override int GetDataType() { return 45; }

        public  int bonus_type = 0;
        public  int bonus_id = 0;
        public  int bonus_count = 0;

        /// <summary>
        /// Each field is an int, written with marshal and read back with unmarshal_int. A name
        /// matched here must also be matched in UnmarshalField for the value to round-trip.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "bonus_type")
            {
                __os__.marshal(bonus_type);
                return true;
            }
            if (fieldName == "bonus_id")
            {
                __os__.marshal(bonus_id);
                return true;
            }
            if (fieldName == "bonus_count")
            {
                __os__.marshal(bonus_count);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "bonus_type")
            {
                this.bonus_type = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "bonus_id")
            {
                this.bonus_id = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "bonus_count")
            {
                this.bonus_count = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GBonus:{");
            sb.Append("bonus_type:");
            sb.Append(bonus_type);
            sb.Append(",bonus_id:");
            sb.Append(bonus_id);
            sb.Append(",bonus_count:");
            sb.Append(bonus_count);
            sb.Append("}}");
            return sb;
        }
	}
}
