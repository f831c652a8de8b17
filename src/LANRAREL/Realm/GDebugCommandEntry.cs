/*
 * Holds a record of an integer key, a long id, a count, a list of ints, a string and an Octets
 * payload, and moves it to and from an OctetsStream one named field at a time. MarshalField and
 * UnmarshalField each take a field name and handle only the six names that match the fields. For
 * any other name they return false without touching the stream. Each field is read back with the
 * same type it was written with, and the list goes out as a compact count followed by its
 * elements. AppendTo renders every field into a braced text form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GDebugCommandEntry : MarshalData
    {
        public int key = 0;
        public long id = 0L;
        public int count = 0;
        /// <summary>
        /// Starts as an empty list. A read of the values field replaces it with a new list rather
        /// than appending to it.
        /// </summary>
        public List<int> values = new List<int>();
        public string str = "";
        public Octets data = new Octets();
        public GDebugCommandEntry()
        {
        }
        /// <summary>
        /// Returns a constant that depends on no field of the instance.
        /// </summary>
        public override int GetDataType()
        {
            return 29;
        }
        /// <summary>
        /// Writes only the field that is named, so the caller decides which fields go out and in
        /// what order. An unrecognised name returns false and writes nothing.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "key")
            {
                __os__.marshal(key);
                return true;
            }
            else if (fieldName == "id")
            {
                __os__.marshal(id);
                return true;
            }
            else if (fieldName == "count")
            {
                __os__.marshal(count);
                return true;
            }
            else if (fieldName == "values")
            {
                // A null list is written as count 0, so after a read it comes back as an empty
                // list, not null. Example: [3, 7] writes count 2, then 3, then 7.
                if (null != values)
                {
                    __os__.compact_uint32((uint)values.Count);
                    for (int __i__ = 0; __i__ < values.Count; ++ __i__)
                    {
                        __os__.marshal(values[__i__]);
                    }
                }
                else
                {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if (fieldName == "str")
            {
                __os__.marshal(str);
                return true;
            }
            else if (fieldName == "data")
            {
                __os__.marshal(data);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Mirrors MarshalField: each name reads the same type its write used, so a change to one
        /// branch must be made in the other.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        {
            if (fieldName == "key")
            {
                key = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "id")
            {
                id = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName == "count")
            {
                count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName == "values")
            {
                // Reads the count written by compact_uint32, then exactly that many ints, into a
                // list created with that capacity.
                uint __len__ = __os__.uncompact_uint32();
                values = new List<int>((int)__len__);
                for(int __i__ = 0; __i__ < __len__; ++ __i__)
                {
                    int __v__;
                    __v__ = 0;
                    __v__ = __os__.unmarshal_int();
                    values.Add(__v__);
                }
                return true;
            }
            else if (fieldName == "str")
            {
                str = __os__.unmarshal_String();
                return true;
            }
            else if (fieldName == "data")
            {
                data = __os__.unmarshal_Octets();
                return true;
            }
            return false;
        }
        public override StringBuilder AppendTo(StringBuilder sb)
        {

            // Produces {GDebugCommandEntry:{key:..,id:..,count:..,values:[..],str:..,data:..}},
            // with str and data rendered by AppendEx.
            sb.Append("{GDebugCommandEntry:{");
            sb.Append("key:").Append(key);
            sb.Append(",id:").Append(id);
            sb.Append(",count:").Append(count);
            sb.Append(",values:");
            if (null != values)
            {
                sb.Append('[');
                for (int i = 0; i < values.Count; ++ i)
                {
                    // A comma goes only before the second and later elements, so [1, 2] prints as
                    // [1,2] and an empty list as [].
                    if (i != 0)
                            sb.Append(',');
                    sb.Append(values[i]);
                }
                sb.Append("]");
            }
            else
            {
                sb.Append("null");
            }
            sb.Append(",str:").AppendEx(str);
            sb.Append(",data:").AppendEx(data);
            sb.Append("}}");
            return sb;
        }
    }
}
