/*
 * Carries a friend's id in two forms, a 64-bit number and a GServerRoleId, plus a 64-bit time
 * value, and encodes, decodes and prints them by field name.
 */
using System;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class FriendOfflineNotify : Protocol
	{
		public new const int PROTOCOL_TYPE = 19409;

		public Int64 friendRoleId = 0;
		/// <summary>
		/// Starts non-null because UnmarshalField hands this instance to unmarshal and keeps the
		/// cast result.
		/// </summary>
		public GServerRoleId friendRoleIdNew = new LANRAREL.Realm.GServerRoleId();
		public Int64 lastOfflineTime = 0;

		public FriendOfflineNotify() : base(19409, 1024) {}

		protected override Boolean MarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "friendRoleId")
			{
				__os__.marshal(this.friendRoleId);
				return true;
			}
			if (fieldName == "friendRoleIdNew")
			{
				__os__.marshal(this.friendRoleIdNew);
				return true;
			}
			if (fieldName == "lastOfflineTime")
			{
				__os__.marshal(this.lastOfflineTime);
				return true;
			}
			return false;
		}

		protected override Boolean UnmarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "friendRoleId")
			{
				this.friendRoleId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "friendRoleIdNew")
			{
				this.friendRoleIdNew = (GServerRoleId)__os__.unmarshal(this.friendRoleIdNew);
				return true;
			}
			if (fieldName == "lastOfflineTime")
			{
				// Read as long to match the Int64 that MarshalField writes.
				this.lastOfflineTime = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FriendOfflineNotify:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",friendRoleId:").Append(this.friendRoleId);
			sb.Append(",friendRoleIdNew:").AppendEx(this.friendRoleIdNew);
			// friendRoleIdNew goes through AppendEx, while the two numbers use Append.
			sb.Append(",lastOfflineTime:").Append(this.lastOfflineTime);
			sb.Append("}}");
			return sb;
		}
	}
}
