/*
 * Holds a list of int ids and moves it to and from an OctetsStream as a compact count followed by
 * one int per element. It also prints the list in brackets for logs. The only field name either
 * hook accepts is "ids"; any other name returns false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{/// <summary>
// 自动生成，请勿修改
/// </summary>
	public class TaskComplete: Protocol 
        {
                public const int PROTOCOL_TYPE = 18804;
                /// <summary>
                /// Starts empty rather than null, though both the writer and the printer also
                /// accept null.
                /// </summary>
                public List<int> ids = new List<int>();

                public TaskComplete() : base(PROTOCOL_TYPE,1280) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // Writes the count with compact_uint32, then each id in list order. For [3,7]
                    // that is count 2, then 3, then 7. A null list is written as count 0, so the
                    // reader gets an empty list back, not null.
                    if ("ids" == fieldName)
                    { if(ids !=null){__os__.compact_uint32((uint)ids.Count);for(int __i=0;__i<ids.Count;__i++){__os__.marshal(ids[__i]);}}else{__os__.compact_uint32(0);}  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // Always replaces ids with a new list sized from the count, so earlier
                    // contents are dropped. A count above int.MaxValue turns negative in the cast,
                    // and the List constructor then throws.
                    if ("ids" == fieldName)
                    { uint __n=__os__.uncompact_uint32();ids=new List<int>((int)__n);for(uint __i=0;__i<__n;__i++){ids.Add(__os__.unmarshal_int());}  return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TaskComplete:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // Prints [3,7] for two ids, [] for none, and the word null when the field is
                    // null.
                    sb.Append(",ids:");if(ids !=null){sb.Append('[');for(int __i=0;__i<ids.Count;__i++){if(__i!=0)sb.Append(',');sb.Append(ids[__i]);}sb.Append("]");}else{sb.Append("null");}
                    sb.Append("}}");
                    return sb;
		}
        }
}
