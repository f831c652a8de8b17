/*
 * Converts a message holding two lists of target ids, longs and GServerRoleId values, to and from
 * an OctetsStream, and prints it as text. Each list is handled by field name, and unknown names
 * return false. AppendTo writes the type, the serial and both lists.
 */
using System.Collections.Generic;using System.Text;using LANRAREL.Common;using LANRAREL.IO;namespace LANRAREL.Realm {public class FriendBribeSend: LANRAREL.IO.Protocol{
	public const int PROTOCOL_TYPE = 19420;
	public System.Collections.Generic.List<long> sendOutUuids = new System.Collections.Generic.List<long>();
	public System.Collections.Generic.List<GServerRoleId> sendOutUuidsNew = new System.Collections.Generic.List<GServerRoleId>();
	public FriendBribeSend() : base(PROTOCOL_TYPE, 2048) { }
	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "sendOutUuids") {
			// A null list and an empty list both write a bare count of 0. Reading then yields an
			// empty list, so null does not survive the trip.
			if (sendOutUuids != null) {
				// The compact count comes first, then each id in list order. For [12, 5] that is
				// 2, 12 and 5.
				__os__.compact_uint32((uint)sendOutUuids.Count);
				for (int _i5 = 0; _i5 < sendOutUuids.Count; _i5++) {
					__os__.marshal(sendOutUuids[_i5]);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		} else if (fieldName == "sendOutUuidsNew") {
			if (sendOutUuidsNew != null) {
				__os__.compact_uint32((uint)sendOutUuidsNew.Count);
				for (int _i5 = 0; _i5 < sendOutUuidsNew.Count; _i5++) {
					__os__.marshal(sendOutUuidsNew[_i5]);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		return false;
	}	
	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "sendOutUuids") {
			uint _size_ = __os__.uncompact_uint32();
			// The previous list is discarded and a new one is filled with the number of ids given
			// by the count.
			sendOutUuids = new System.Collections.Generic.List<long>();
			for (uint _i5 = 0; _i5 < _size_; ++_i5) {
				long _v_ = 0;
				_v_ = __os__.unmarshal_long();
				sendOutUuids.Add(_v_);
			}
			return true;
		} else if (fieldName == "sendOutUuidsNew") {
			uint _size_ = __os__.uncompact_uint32();
			sendOutUuidsNew = new System.Collections.Generic.List<GServerRoleId>();
			for (uint _i5 = 0; _i5 < _size_; ++_i5) {
				GServerRoleId _v_ = new GServerRoleId();
				 // The element added is the result of unmarshal cast to GServerRoleId, not the
				 // placeholder built on the line above.
				 _v_ = (GServerRoleId)__os__.unmarshal(_v_);
				sendOutUuidsNew.Add(_v_);
			}
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb) { sb.Append("{FriendBribeSend:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",sendOutUuids:");
		if (sendOutUuids != null) {
			sb.Append('[');
			for (int _i6 = 0; _i6 < sendOutUuids.Count; ++_i6) {
				if (_i6 != 0) sb.Append(',');
				sb.Append(sendOutUuids[_i6]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append(",sendOutUuidsNew:");
		// Null prints as null and an empty list as [], unlike the stream, which writes both the
		// same way.
		if (sendOutUuidsNew != null) {
			sb.Append('[');
			for (int _i6 = 0; _i6 < sendOutUuidsNew.Count; ++_i6) {
				if (_i6 != 0) sb.Append(',');
				sb.AppendEx(sendOutUuidsNew[_i6]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}
}}
