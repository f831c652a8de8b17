/*
 * Reply message holding a list of GBasicRoleInfo entries and a long recommendTime. The list goes
 * on the stream as a compact count followed by each entry, and it is read back in the same shape
 * into a new list. AppendTo prints the list as a bracketed, comma-separated sequence.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL.Realm
{
	public class FriendRecommendListGet_Re : Protocol
	{
		public const int PROTOCOL_TYPE = 19415;
		public List<GBasicRoleInfo> recommendList = new List<GBasicRoleInfo>();
		public long recommendTime = 0;
		
		public FriendRecommendListGet_Re() : base(19415, 4096)
		{
		}
		
		protected override bool MarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "recommendList") {
				if (recommendList != null) {
					__os__.compact_uint32((uint)recommendList.Count);
					for (int __i0=0; __i0 < recommendList.Count; __i0++){
						__os__.marshal((MarshalData)recommendList[__i0]);
					}
				} else {
					// A null list is written as count 0, so the reader gets an empty list rather
					// than null.
					__os__.compact_uint32(0);
				}
				return true;
			}
			else if (fieldName == "recommendTime") {
				__os__.marshal(recommendTime);
				return true;
			}
			return false;
		}
		
		protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
		{
			if (fieldName == "recommendList") {
				uint __size0 = __os__.uncompact_uint32();
				// The list is rebuilt rather than appended to, so earlier contents are dropped.
				// The count is cast to int for the initial capacity, so a count above int.MaxValue
				// turns negative and the List constructor throws.
				recommendList = new List<GBasicRoleInfo>((int)__size0);
				for (uint __i0 = 0; __i0 < __size0; ++__i0){
					GBasicRoleInfo recommendList_Item = new GBasicRoleInfo();
					recommendList_Item=(GBasicRoleInfo)__os__.unmarshal((MarshalData)recommendList_Item);
					recommendList.Add( recommendList_Item );
				}
				return true;
			}
			else if (fieldName == "recommendTime") {
				recommendTime = __os__.unmarshal_long();
				return true;
			}
			return false;
		}		
		
		public override StringBuilder AppendTo(StringBuilder sb)
		{
	        sb.Append("{FriendRecommendListGet_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());			
			sb.Append(",recommendList:");
			if (recommendList != null){
				sb.Append('[');
				for (int __i1=0; __i1 < recommendList.Count; __i1++){
					if (__i1!=0) sb.Append(',');
					sb.AppendEx(recommendList[__i1]);
				}
				sb.Append(']');
			}else{
			    sb.Append("null");
			}
			sb.Append(",recommendTime:").Append(recommendTime);
			sb.Append("}}");
			return sb;
		}
	}
}
