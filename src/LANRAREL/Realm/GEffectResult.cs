/*
 * Holds two ints, type and value, and copies them to and from an OctetsStream by field name,
 * returning false for other names. AppendTo prints {GEffectResult:{type:..,value:..}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GEffectResult : MarshalData
    {
        public int type = 0;
        public int value = 0;
        public GEffectResult()
        {
        }
        public override int GetDataType()
        {
            return 34;
        }
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "type")
            {
                __os__.marshal(type);
                return true;
            }
            else if (fieldName == "value")
            {
                __os__.marshal(value);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads with unmarshal_int to match the int writes. A name other than type or value
        /// returns false and reads nothing.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "type")
            {
                type = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "value")
            {
                value = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {

            sb.Append("{GEffectResult:{");
            sb.Append("type:").Append(type);
            sb.Append(",value:").Append(value);
            sb.Append("}}");
            return sb;
        }
    }
}
