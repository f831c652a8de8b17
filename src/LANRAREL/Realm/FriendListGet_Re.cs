/*
 * Carries one list of GFriend entries and encodes, decodes and prints it as the field named
 * friendList. On the wire the list is a compact count followed by each friend. A null list writes
 * count 0 and reads back as an empty list.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class FriendListGet_Re : Protocol
	{
		public new const int PROTOCOL_TYPE = 19401;

		public List<LANRAREL.Realm.GFriend> friendList = new List<LANRAREL.Realm.GFriend>();

		public FriendListGet_Re() : base(19401, 4096) {}

		protected override Boolean MarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "friendList")
			{
				if (this.friendList != null)
				{
					__os__.compact_uint32((uint)this.friendList.Count);
					for (int i = 0; i < this.friendList.Count; i++)
					{
						__os__.marshal(this.friendList[i]);
					}
				}
				else
				{
					__os__.compact_uint32(0);
				}
				return true;
			}
			return false;
		}

		protected override Boolean UnmarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "friendList")
			{
				// Two friends arrive as count 2 followed by two GFriend encodings, each read into
				// a fresh instance. The old list is discarded.
				uint _sz_ = __os__.uncompact_uint32();
				this.friendList = new List<LANRAREL.Realm.GFriend>((int)_sz_);
				for (uint i = 0; i < _sz_; i++)
				{
					GFriend tmp = new GFriend();
					tmp = (GFriend)__os__.unmarshal(tmp);
					this.friendList.Add(tmp);
				}
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FriendListGet_Re:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",friendList:");
			// A null list prints as null and an empty list as [], even though both encode the same
			// way.
			if (this.friendList != null)
			{
				sb.Append('[');
				for (int i = 0; i < this.friendList.Count; i++)
				{
					if (i != 0) sb.Append(',');
					sb.AppendEx(this.friendList[i]);
				}
				sb.Append("]");
			}
			else
			{
				sb.Append("null");
			}
			sb.Append("}}");
			return sb;
		}
	}
}
