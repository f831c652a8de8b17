/*
 * Carries an int version, one GRank and a list of GRank entries through an OctetsStream by field
 * name. The single GRank and the version are written or read in one call each. The list goes out
 * as a compact unsigned count followed by each element. It comes back by reading that count and
 * unmarshalling that many fresh GRank objects. AppendTo prints the list in brackets, or the word
 * null.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class TopTableList_Re:LANRAREL.IO.Protocol
	{
		public const int PROTOCOL_TYPE = 11301;
		public int version = 0;
		/// <summary>
		/// Both reference fields start non-null, so a freshly built instance marshals as an empty
		/// list with a default GRank rather than failing on null.
		/// </summary>
		public GRank my = new GRank();
		public List<GRank> rank_list = new List<GRank>();
		
		public TopTableList_Re()
			:base(PROTOCOL_TYPE, 40960000)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "version")
				{ __os__.marshal(version); return true; }
			else if (fieldName == "my")
				{ __os__.marshal(my); return true; }
			else if (fieldName == "rank_list") {
				// The count goes before the elements, and UnmarshalField reads exactly that many.
				// A list of 3 therefore writes the count 3 and then three GRank records.
				if(rank_list != null) {
					__os__.compact_uint32((uint)rank_list.Count);
					for(int __indx = 0; __indx < rank_list.Count; __indx++)
						__os__.marshal(rank_list[__indx]);
				} else {
					// A null list is written as count 0, so the reading side rebuilds it as an
					// empty list, not as null.
					__os__.compact_uint32(0);
				}
				return true;
			}
			else return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "version")
				{ version = __os__.unmarshal_int(); return true; }
			else if (fieldName == "my")
				{ my = (GRank)__os__.unmarshal(my); return true; }
			else if (fieldName == "rank_list") {
				// The whole list is replaced, not appended to. Whatever rank_list held before the
				// read is dropped.
				uint __size = __os__.uncompact_uint32();
				// The decoded count is cast to int for the initial capacity. A count above
				// int.MaxValue becomes negative in that cast, and the List constructor then
				// throws.
				rank_list = new List<GRank>((int)__size);
				for(uint __indx = 0; __indx < __size; __indx++) {
					GRank v = new GRank();
					// A fresh GRank is handed to the stream and the returned object is cast back.
					// The returned reference is the one added, so each element is a separate
					// object.
					v = (GRank)__os__.unmarshal(v);
					rank_list.Add(v);
				}
				return true;
			}
			else return false;
		}
		
		public override System.Text.StringBuilder AppendTo(System.Text.StringBuilder sb)
		{
			sb.Append("{TopTableList_Re:{");
			sb.Append("type:").Append(GetProtocolType());
			sb.Append(",serial:").Append(GetSerial());
			sb.Append(",version:").Append(version);
			sb.Append(",my:").AppendEx(my);
			sb.Append(",rank_list:");
			// A null list prints as null, and an empty list prints as []. Elements are
			// comma-separated with no comma before the first.
			if (rank_list != null){
				sb.Append('[');
				for (int __indx = 0; __indx < rank_list.Count; __indx++) {
					if (__indx != 0) sb.Append(',');
					sb.AppendEx(rank_list[__indx]);
				}
				sb.Append("]");
			} else {
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
}
