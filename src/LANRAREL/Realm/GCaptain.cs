/*
 * Holds an id and an experience value as longs, and a hero id, level and grade as ints. It writes
 * or reads each field on an OctetsStream by name, returning false for unknown names, and AppendTo
 * prints all five in declaration order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GCaptain : MarshalData
    {
        public GCaptain()
		{
		}
        public override int GetDataType() { return 7; }

        /// <summary>
        /// uuid and exp are longs, so both sides use the long forms: marshal with a long to write
        /// and unmarshal_long to read. Reading either with unmarshal_int would take a different
        /// width than was written.
        /// </summary>
        public  long uuid = 0;
        public  int heroid = 0;
        public  int level = 0;
        public  long exp = 0;
        public  int grade = 0;

        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "uuid")
            {
                __os__.marshal(uuid);
                return true;
            }
            if (fieldName == "heroid")
            {
                __os__.marshal(heroid);
                return true;
            }
            if (fieldName == "level")
            {
                __os__.marshal(level);
                return true;
            }
            if (fieldName == "exp")
            {
                __os__.marshal(exp);
                return true;
            }
            if (fieldName == "grade")
            {
                __os__.marshal(grade);
                return true;
            }
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "uuid")
            {
                this.uuid = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "heroid")
            {
                this.heroid = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "level")
            {
                this.level = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "exp")
            {
                this.exp = __os__.unmarshal_long();
                return true;
            }
            if (fieldName == "grade")
            {
                this.grade = __os__.unmarshal_int();
                return true;
            }
            return false;
        }
        /// <summary>
        /// A captain with uuid 5, heroid 2, level 10, exp 300 and grade 1 prints
        /// {GCaptain:{uuid:5,heroid:2,level:10,exp:300,grade:1}}.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GCaptain:{");
            sb.Append("uuid:");
            sb.Append(uuid);
            sb.Append(",heroid:");
            sb.Append(heroid);
            sb.Append(",level:");
            sb.Append(level);
            sb.Append(",exp:");
            sb.Append(exp);
            sb.Append(",grade:");
            sb.Append(grade);
            sb.Append("}}");
            return sb;
        }
	}
}
