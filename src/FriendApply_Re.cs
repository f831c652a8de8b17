/*
 * Converts a message holding two lists of ids, one of longs and one of GServerRoleId values, to
 * and from an OctetsStream, and renders it as text. MarshalField and UnmarshalField pick the list
 * by field name, and each returns false for any name it does not handle. AppendTo prints the type,
 * the serial and both lists.
 */
using System.Collections.Generic;using System.Text;using LANRAREL.Common;using LANRAREL.IO;namespace LANRAREL.Realm {public class FriendApply_Re: LANRAREL.IO.Protocol{
	public const int PROTOCOL_TYPE = 19405;
	public System.Collections.Generic.List<long> successIds = new System.Collections.Generic.List<long>();
	public System.Collections.Generic.List<GServerRoleId> successIdsNew = new System.Collections.Generic.List<GServerRoleId>();
	public FriendApply_Re() : base(PROTOCOL_TYPE, 4096) { }
	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "successIds") {
			// A null list is written as count 0, which is the same as an empty list. After a round
			// trip it therefore comes back empty, never null.
			if (successIds != null) {
				// The layout is a compact count followed by each element in list order. For [3, 9]
				// that is count 2, then 3, then 9.
				__os__.compact_uint32((uint)successIds.Count);
				for (int _i2 = 0; _i2 < successIds.Count; _i2++) {
					__os__.marshal(successIds[_i2]);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		} else if (fieldName == "successIdsNew") {
			if (successIdsNew != null) {
				__os__.compact_uint32((uint)successIdsNew.Count);
				for (int _i2 = 0; _i2 < successIdsNew.Count; _i2++) {
					__os__.marshal(successIdsNew[_i2]);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		return false;
	}	
	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "successIds") {
			uint _size_ = __os__.uncompact_uint32();
			// The list is replaced rather than appended to, so any ids held before reading are
			// dropped.
			successIds = new System.Collections.Generic.List<long>();
			for (uint _i2 = 0; _i2 < _size_; ++_i2) {
				long _v_ = 0;
				_v_ = __os__.unmarshal_long();
				successIds.Add(_v_);
			}
			return true;
		} else if (fieldName == "successIdsNew") {
			uint _size_ = __os__.uncompact_uint32();
			successIdsNew = new System.Collections.Generic.List<GServerRoleId>();
			for (uint _i2 = 0; _i2 < _size_; ++_i2) {
				GServerRoleId _v_ = new GServerRoleId();
				 // The value stored is whatever unmarshal returns, cast back to GServerRoleId. The
				 // fresh instance only serves as its input.
				 _v_ = (GServerRoleId)__os__.unmarshal(_v_);
				successIdsNew.Add(_v_);
			}
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb) { sb.Append("{FriendApply_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",successIds:");
		// Null prints as null, empty as [] and [3, 9] as [3,9]. The text keeps null and empty
		// apart even though the stream does not.
		if (successIds != null) {
			sb.Append('[');
			for (int _i3 = 0; _i3 < successIds.Count; ++_i3) {
				if (_i3 != 0) sb.Append(',');
				sb.Append(successIds[_i3]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append(",successIdsNew:");
		if (successIdsNew != null) {
			sb.Append('[');
			for (int _i3 = 0; _i3 < successIdsNew.Count; ++_i3) {
				if (_i3 != 0) sb.Append(',');
				sb.AppendEx(successIdsNew[_i3]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}
}}
