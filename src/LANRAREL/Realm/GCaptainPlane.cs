/*
 * Holds three ints, element, value and level, and writes or reads each one on an OctetsStream by
 * field name, returning false for unknown names. AppendTo prints them in that order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GCaptainPlane : MarshalData
    {
        public GCaptainPlane()
		{
		}
        /// <summary>
        /// Fixed type code 10540, distinct from every other code in this document.
        /// </summary>
        public override int GetDataType() { return 10540; }

        public  int element = 0;
        public  int value = 0;
        public  int level = 0;

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "element")
            {
                __os__.marshal(element);
                return true;
            }
            if (fieldName == "value")
            {
                __os__.marshal(value);
                return true;
            }
            if (fieldName == "level")
            {
                __os__.marshal(level);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "element")
            {
                this.element = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "value")
            {
                this.value = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "level")
            {
                this.level = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        /// <summary>
        /// A plane with element 2, value 40 and level 3 prints
        /// {GCaptainPlane:{element:2,value:40,level:3}}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GCaptainPlane:{");
            sb.Append("element:");
            sb.Append(element);
            sb.Append(",value:");
            sb.Append(value);
            sb.Append(",level:");
            sb.Append(level);
            sb.Append("}}");
            return sb;
        }
	}
}
