/*
 * Reply message whose only payload is searchResults, a list of GBasicRoleInfo written as a compact
 * count followed by each element. Unmarshalling reads the count, builds a fresh list with that
 * capacity, and fills it with newly constructed entries, one per count.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FriendSearch_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 19413;
		public List<GBasicRoleInfo> searchResults = new List<GBasicRoleInfo>();
		
		public FriendSearch_Re() : base(19413, 4096)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "searchResults") {
				if (searchResults != null) {
					__os__.compact_uint32((uint)searchResults.Count);
					for (int __i0=0; __i0 < searchResults.Count; __i0++){
						__os__.marshal((MarshalData)searchResults[__i0]);
					}
				} else {
					// Null is sent as an empty list, so after a round trip the field is an empty
					// list, not null.
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "searchResults") {
				uint __size0 = __os__.uncompact_uint32();
				searchResults = new List<GBasicRoleInfo>((int)__size0);
				for (uint __i0 = 0; __i0 < __size0; ++__i0){
					GBasicRoleInfo searchResults_Item = new GBasicRoleInfo();
					searchResults_Item=(GBasicRoleInfo)__os__.unmarshal((MarshalData)searchResults_Item);
					searchResults.Add( searchResults_Item );
				}
				return true;
			}
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{FriendSearch_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());			
			sb.Append(",searchResults:");
			// Prints [a,b] for two entries and [] for an empty list. It prints the word null only
			// when the field was set to null locally.
			if (searchResults != null){
				sb.Append('[');
				for (int __i1=0; __i1 < searchResults.Count; __i1++){
					if (__i1!=0) sb.Append(',');
					sb.AppendEx(searchResults[__i1]);
				}
				sb.Append(']');
			}else{
			    sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
}
