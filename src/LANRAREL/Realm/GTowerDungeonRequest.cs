/*
 * Holds an int floor and a bool isSimple, and reads or writes either one on an OctetsStream by
 * field name. AppendTo prints both, for example {GTowerDungeonRequest:{floor:5,isSimple:False}}.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTowerDungeonRequest : MarshalData
    {
        public int floor = 0;
        public bool isSimple = false;
        public GTowerDungeonRequest()
        {
        }

        public override int GetDataType()
        {
            return 205;
        }

        /// <summary>
        /// Returns true for floor or isSimple after writing that field. Any other name writes
        /// nothing and returns false.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "floor")
            {
                __os__.marshal( floor);
                return true;
            }
            if (fieldName == "isSimple")
            {
                __os__.marshal( isSimple);
                return true;
            }
            return false;
        }

        /// <summary>
        /// floor is read with unmarshal_int and isSimple with unmarshal_bool, matching their
        /// writes.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "floor")
            {
                floor = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "isSimple")
            {
                isSimple = __os__.unmarshal_bool();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo( StringBuilder sb)
        {
            sb.Append("{GTowerDungeonRequest:{");
            sb.Append("floor:").Append(floor);
            sb.Append(",isSimple:").Append(isSimple);
            sb.Append("}}");
            return sb;
        }
    }
}
