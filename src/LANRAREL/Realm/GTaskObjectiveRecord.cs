/*
 * Holds three int fields named type, key and value, and reads or writes any one of them on an
 * OctetsStream by its exact field name. It returns false for any name it does not own. AppendTo
 * prints the three values in declaration order.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
    public class GTaskObjectiveRecord : MarshalData
    {
        public int type = 0;
        public int key = 0;
        public int value = 0;
        public GTaskObjectiveRecord()
        {
        }

        public override int GetDataType()
        {
            return 67;
        }

        /// <summary>
        /// Every name here maps to a single int marshal. UnmarshalField must read the same name
        /// with unmarshal_int, so the two methods stay paired by both name and type.
        /// </summary>
        protected override bool MarshalField( string fieldName, OctetsStream __os__)
        {
            if (fieldName == "type")
            {
                __os__.marshal( type);
                return true;
            }
            if (fieldName == "key")
            {
                __os__.marshal( key);
                return true;
            }
            if (fieldName == "value")
            {
                __os__.marshal( value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the field named in the call is overwritten; the other two keep whatever values they
        /// held before.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "type")
            {
                type = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "key")
            {
                key = __os__.unmarshal_int();
                return true;
            }
            if (fieldName == "value")
            {
                value = __os__.unmarshal_int();
                return true;
            }
            return false;
        }

        public override StringBuilder AppendTo( StringBuilder sb)
        {
            sb.Append("{GTaskObjectiveRecord:{");
            // With type 1, key 2 and value 5 this yields
            // {GTaskObjectiveRecord:{type:1,key:2,value:5}}.
            sb.Append("type:").Append(type);
            sb.Append(",key:").Append(key);
            sb.Append(",value:").Append(value);
            sb.Append("}}");
            return sb;
        }
    }
}
