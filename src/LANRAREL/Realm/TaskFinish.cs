/*
 * Holds a list of int ids under its own type number and uses the same layout as TaskComplete: a
 * compact count, then one int per id. Both hooks accept only the name "ids". AppendTo prints the
 * list in brackets.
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
	public class TaskFinish: Protocol 
        {
                public const int PROTOCOL_TYPE = 18802;
                /// <summary>
                /// Initialised to an empty list. Reading replaces this instance rather than adding
                /// to it.
                /// </summary>
                public List<int> ids = new List<int>();

                public TaskFinish() : base(PROTOCOL_TYPE,1280) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // Writes the count first so the reader knows how many ints follow. With [] or
                    // null only a count of 0 is written, and no ints follow.
                    if ("ids" == fieldName)
                    { if(ids !=null){__os__.compact_uint32((uint)ids.Count);for(int __i=0;__i<ids.Count;__i++){__os__.marshal(ids[__i]);}}else{__os__.compact_uint32(0);}  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // Reads exactly as many ints as the count says. If the stream holds fewer, the
                    // failure comes from unmarshal_int, not from here.
                    if ("ids" == fieldName)
                    { uint __n=__os__.uncompact_uint32();ids=new List<int>((int)__n);for(uint __i=0;__i<__n;__i++){ids.Add(__os__.unmarshal_int());}  return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TaskFinish:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // The comma goes before every element except the first, so [4] prints with no
                    // separator and [4,5] with one.
                    sb.Append(",ids:");if(ids !=null){sb.Append('[');for(int __i=0;__i<ids.Count;__i++){if(__i!=0)sb.Append(',');sb.Append(ids[__i]);}sb.Append("]");}else{sb.Append("null");}
                    sb.Append("}}");
                    return sb;
		}
        }
}
