/*
 * Holds a list of GTitle objects and an int titleInShow, written and read by field name through
 * OctetsStream and printed for logs. The list goes out as a compact count followed by each nested
 * title. Reading builds a new list of fresh GTitle instances sized by that count.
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
	public class TitlePutOn_Re: Protocol 
        {
                public const int PROTOCOL_TYPE = 21352;
                /// <summary>
                /// Non-null at construction. Reading discards this list and assigns a new one.
                /// </summary>
                public List<GTitle> titles = new List<GTitle>();
                public int titleInShow = 0;

                public TitlePutOn_Re() : base(PROTOCOL_TYPE,4096) { }

                protected override bool MarshalField(string fieldName, OctetsStream __os__) 
                {
                    // For two titles this writes count 2, then each title's nested bytes in list
                    // order. A null list yields count 0 and reads back as an empty list.
                    if ("titles" == fieldName)
                    { if(titles !=null){__os__.compact_uint32((uint)titles.Count);for(int __i=0;__i<titles.Count;__i++){__os__.marshal(titles[__i]);}}else{__os__.compact_uint32(0);}  return true; }
					// Plain int with no link to the list in the code. Any relation between
					// titleInShow and the titles is not checked here.
					if ("titleInShow" == fieldName)
                    { __os__.marshal(titleInShow);  return true; }

                    return false;
                }
                protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
                {
                    // Each element is a new GTitle passed to unmarshal, and the cast result is
                    // stored. Duplicates in the stream are kept as separate elements.
                    if ("titles" == fieldName)
                    { uint __n=__os__.uncompact_uint32();titles=new List<GTitle>((int)__n);for(uint __i=0;__i<__n;__i++){GTitle __v=new GTitle();__v=(GTitle)__os__.unmarshal(__v);titles.Add(__v);}  return true; }
					// Read at int width, matching the write.
					if ("titleInShow" == fieldName)
                    { titleInShow = __os__.unmarshal_int(); return true; }

                    return false;
                }
		public override StringBuilder AppendTo(StringBuilder sb)
                {
                    sb.Append("{TitlePutOn_Re:{");
                    sb.Append("type:").Append(GetProtocolType());
                    sb.Append(",serial:").Append(GetSerial());
                    // Titles are joined by commas in brackets via AppendEx. A null list prints
                    // null.
                    sb.Append(",titles:");if(titles !=null){sb.Append('[');for(int __i=0;__i<titles.Count;__i++){if(__i!=0)sb.Append(',');sb.AppendEx(titles[__i]);}sb.Append("]");}else{sb.Append("null");}
					// titleInShow is printed after the titles.
					sb.Append(",titleInShow:").Append(titleInShow);
                    sb.Append("}}");
                    return sb;
		}
        }
}
