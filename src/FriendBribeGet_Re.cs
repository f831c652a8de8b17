/*
 * Converts a reply holding a list of GFriend records, an int count and a GCostOrBonusResult to and
 * from an OctetsStream, and prints it. Each field is handled by name, and any other name returns
 * false.
 */
using System.Collections.Generic;using System.Text;using LANRAREL.Common;using LANRAREL.IO;namespace LANRAREL.Realm {public class FriendBribeGet_Re: LANRAREL.IO.Protocol{
	public const int PROTOCOL_TYPE = 19419;
	public System.Collections.Generic.List<GFriend> successFriends = new System.Collections.Generic.List<GFriend>();
	public int usedBribeCount = 0;
	public GCostOrBonusResult bribeContent = new GCostOrBonusResult();
	public FriendBribeGet_Re() : base(PROTOCOL_TYPE, 1024) { }
	protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "successFriends") {
			// A null friend list writes count 0, so it is read back as an empty list.
			if (successFriends != null) {
				__os__.compact_uint32((uint)successFriends.Count);
				for (int _i2 = 0; _i2 < successFriends.Count; _i2++) {
					// Each GFriend is written whole, in list order, after the count.
					__os__.marshal(successFriends[_i2]);
				}
			} else {
				__os__.compact_uint32(0);
			}
			return true;
		} else if (fieldName == "usedBribeCount") {
			__os__.marshal(usedBribeCount);
			return true;
		} else if (fieldName == "bribeContent") {
			__os__.marshal(bribeContent);
			return true;
		}
		return false;
	}	
	protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__) {
		if (fieldName == "successFriends") {
			uint _size_ = __os__.uncompact_uint32();
			// A new list replaces the old one, and its length comes from the count just read.
			successFriends = new System.Collections.Generic.List<GFriend>();
			for (uint _i2 = 0; _i2 < _size_; ++_i2) {
				GFriend _v_ = new GFriend();
				 _v_ = (GFriend)__os__.unmarshal(_v_);
				successFriends.Add(_v_);
			}
			return true;
		} else if (fieldName == "usedBribeCount") {
			usedBribeCount = __os__.unmarshal_int();
			return true;
		} else if (fieldName == "bribeContent") {
			// The current bribeContent is passed in, and the result is whatever unmarshal returns,
			// cast back.
			bribeContent = (GCostOrBonusResult)__os__.unmarshal(bribeContent);
			return true;
		}
		return false;
	}
	public override StringBuilder AppendTo(StringBuilder sb) { sb.Append("{FriendBribeGet_Re:{");
		sb.Append("type:").Append(GetProtocolType());
		sb.Append(",serial:").Append(GetSerial());
		sb.Append(",successFriends:");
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
		// The number is appended as it is, while objects such as bribeContent go through AppendEx.
		sb.Append(",usedBribeCount:").Append(usedBribeCount);
		sb.Append(",bribeContent:").AppendEx(bribeContent);
		sb.Append("}}");
		return sb;
	}
}}
