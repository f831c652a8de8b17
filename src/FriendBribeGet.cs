/*
 * Converts a message holding two lists of sender ids, plain longs and GServerRoleId values, to and
 * from an OctetsStream, and prints it as text. Both marshal directions pick the list by field name
 * and return false for unknown names. AppendTo lists the type, the serial and both lists in order.
 */
using System.Collections.Generic;using System.Text;using LANRAREL.Common;using LANRAREL.IO;namespace LANRAREL.Realm {public class FriendBribeGet: LANRAREL.IO.Protocol{
	public const int PROTOCOL_TYPE = 19418;
	public System.Collections.Generic.List<long> bribeFromUuids = new System.Collections.Generic.List<long>();
	public System.Collections.Generic.List<GServerRoleId> bribeFromUuidsNew = new System.Collections.Generic.List<GServerRoleId>();
	public FriendBribeGet() : base(PROTOCOL_TYPE, 1024) { }
	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "bribeFromUuids") {
			// When the list is null, only a zero count is written, so the reader gets an empty
			// list and not null.
			if (bribeFromUuids != null) {
				// The count is cast from int to uint and written in compact form ahead of the
				// elements. Two ids give count 2 followed by both longs.
				__os__.compact_uint32((uint)bribeFromUuids.Count);
				for (int _i4 = 0; _i4 < bribeFromUuids.Count; _i4++) {
					__os__.marshal(bribeFromUuids[_i4]);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		} else if (fieldName == "bribeFromUuidsNew") {
			if (bribeFromUuidsNew != null) {
				__os__.compact_uint32((uint)bribeFromUuidsNew.Count);
				for (int _i4 = 0; _i4 < bribeFromUuidsNew.Count; _i4++) {
					__os__.marshal(bribeFromUuidsNew[_i4]);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		return false;
	}	
	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "bribeFromUuids") {
			// The count read here sets how many elements follow. A count of 0 leaves a new empty
			// list.
			uint _size_ = __os__.uncompact_uint32();
			// Reading builds a new list, so earlier contents are discarded instead of merged.
			bribeFromUuids = new System.Collections.Generic.List<long>();
			for (uint _i4 = 0; _i4 < _size_; ++_i4) {
				long _v_ = 0;
				_v_ = __os__.unmarshal_long();
				bribeFromUuids.Add(_v_);
			}
			return true;
		} else if (fieldName == "bribeFromUuidsNew") {
			uint _size_ = __os__.uncompact_uint32();
			bribeFromUuidsNew = new System.Collections.Generic.List<GServerRoleId>();
			for (uint _i4 = 0; _i4 < _size_; ++_i4) {
				GServerRoleId _v_ = new GServerRoleId();
				 // The element kept is the object unmarshal returns, cast to GServerRoleId.
				 _v_ = (GServerRoleId)__os__.unmarshal(_v_);
				bribeFromUuidsNew.Add(_v_);
			}
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb) { sb.Append("{FriendBribeGet:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",bribeFromUuids:");
		if (bribeFromUuids != null) {
			sb.Append('[');
			for (int _i5 = 0; _i5 < bribeFromUuids.Count; ++_i5) {
				// A comma goes before every element except the first. Ids 4 and 8 print as [4,8].
				if (_i5 != 0) sb.Append(',');
				sb.Append(bribeFromUuids[_i5]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append(",bribeFromUuidsNew:");
		if (bribeFromUuidsNew != null) {
			sb.Append('[');
			for (int _i5 = 0; _i5 < bribeFromUuidsNew.Count; ++_i5) {
				if (_i5 != 0) sb.Append(',');
				sb.AppendEx(bribeFromUuidsNew[_i5]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}
}}
