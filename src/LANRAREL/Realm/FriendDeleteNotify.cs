/*
 * Pairs a version string with one GBasicRoleInfo, and encodes, decodes and prints them by field
 * name; both field handlers return false for unknown names.
 */
using System;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class FriendDeleteNotify : Protocol
	{
		public new const int PROTOCOL_TYPE = 19411;

		public string version = "";
		/// <summary>
		/// Starts non-null because UnmarshalField passes this existing instance to unmarshal and
		/// stores the cast result.
		/// </summary>
		public GBasicRoleInfo roleInfo = new LANRAREL.Realm.GBasicRoleInfo();

		public FriendDeleteNotify() : base(19411, 1024) {}

		protected override Boolean MarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				__os__.marshal(this.version);
				return true;
			}
			if (fieldName == "roleInfo")
			{
				__os__.marshal(this.roleInfo);
				return true;
			}
			return false;
		}

		protected override Boolean UnmarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "version")
			{
				this.version = __os__.unmarshal_String();
				return true;
			}
			if (fieldName == "roleInfo")
			{
				// The current roleInfo is handed to unmarshal as the target, and the cast result
				// replaces the field.
				this.roleInfo = (GBasicRoleInfo)__os__.unmarshal(this.roleInfo);
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FriendDeleteNotify:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",version:").AppendEx(this.version);
			sb.Append(",roleInfo:").AppendEx(this.roleInfo);
			sb.Append("}}");
			return sb;
		}
	}
}
