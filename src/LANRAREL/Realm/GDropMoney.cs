/*
 * Carries two ints, type and count, and copies them to and from an OctetsStream by field name,
 * returning false for names it does not recognise. AppendTo prints both as
 * {GDropMoney:{type:..,count:..}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GDropMoney : MarshalData
    {
        public int type = 0;
        public int count = 0;
        public GDropMoney()
        {
        }
        public override int GetDataType()
        {
            return 48;
        }
        /// <summary>
        /// Each matched name writes one int. The read side must stay paired with unmarshal_int for
        /// the same name.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "type")
            {
                __os__.marshal(type);
                return true;
            }
            else if (fieldName == "count")
            {
                __os__.marshal(count);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "type")
            {
                type = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "count")
            {
                count = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {

            sb.Append("{GDropMoney:{");
            sb.Append("type:").Append(type);
            sb.Append(",count:").Append(count);
            sb.Append("}}");
            return sb;
        }
    }
}
