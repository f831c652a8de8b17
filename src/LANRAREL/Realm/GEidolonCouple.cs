/*
 * Holds two ints, couple_id and level, written and read by field name through an OctetsStream,
 * with false returned for other names. AppendTo prints both fields.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GEidolonCouple : MarshalData
    {
        public int couple_id = 0;
        public int level = 0;
        public GEidolonCouple()
        {
        }
        /// <summary>
        /// Returns a fixed constant that depends on no field.
        /// </summary>
        public override int GetDataType()
        {
            return 10320;
        }
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "couple_id")
            {
                __os__.marshal(couple_id);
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
        /// Both fields are read with unmarshal_int to match their int writes.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "couple_id")
            {
                couple_id = __os__.unmarshal_int();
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

            sb.Append("{GEidolonCouple:{");
            sb.Append("couple_id:").Append(couple_id);
            sb.Append(",level:").Append(level);
            sb.Append("}}");
            return sb;
        }
    }
}
