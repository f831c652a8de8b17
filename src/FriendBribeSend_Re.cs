/*
 * Converts a reply holding one list of GFriend records to and from an OctetsStream, and prints it.
 * Only the name successFriends is handled, and every other name returns false.
 */
using System.Collections.Generic;using System.Text;using LANRAREL.Common;using LANRAREL.IO;namespace LANRAREL.Realm {public class FriendBribeSend_Re: LANRAREL.IO.Protocol{
	public const int PROTOCOL_TYPE = 19421;
	public System.Collections.Generic.List<GFriend> successFriends = new System.Collections.Generic.List<GFriend>();
	public FriendBribeSend_Re() : base(PROTOCOL_TYPE, 1024) { }
	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "successFriends") {
			// A null list writes count 0, which reads back as an empty list.
			if (successFriends != null) {
				__os__.compact_uint32((uint)successFriends.Count);
				for (int _i2 = 0; _i2 < successFriends.Count; _i2++) {
					__os__.marshal(successFriends[_i2]);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		}
		return false;
	}	
	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "successFriends") {
			uint _size_ = __os__.uncompact_uint32();
			// Reading replaces the list, and the number of GFriend entries comes from the count.
			successFriends = new System.Collections.Generic.List<GFriend>();
			for (uint _i2 = 0; _i2 < _size_; ++_i2) {
				GFriend _v_ = new GFriend();
				 _v_ = (GFriend)__os__.unmarshal(_v_);
				successFriends.Add(_v_);
			}
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb) { sb.Append("{FriendBribeSend_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",successFriends:");
		// Friends print through AppendEx, separated by commas inside brackets, or as null when the
		// list is null.
		if (successFriends != null) {
			sb.Append('[');
			for (int _i3 = 0; _i3 < successFriends.Count; ++_i3) {
				if (_i3 != 0) sb.Append(',');
				sb.AppendEx(successFriends[_i3]);
			}
			sb.Append("]");
		} else {
			sb.Append("null");
		}
		sb.Append("}}");
		return sb;
	}
}}
