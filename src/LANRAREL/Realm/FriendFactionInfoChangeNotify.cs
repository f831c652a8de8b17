/*
 * Carries four scalar fields (a 64-bit role id, a 32-bit server id, a 64-bit faction id and a name
 * string) and encodes, decodes and prints them by field name.
 */
using System;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	public class FriendFactionInfoChangeNotify : Protocol
	{
		public new const int PROTOCOL_TYPE = 19446;

		/// <summary>
		/// The Int64 fields are read with unmarshal_long and the Int32 field with unmarshal_int.
		/// Changing a field's type means changing both the marshal overload it picks and its read
		/// call.
		/// </summary>
		public Int64 roleId = 0;
		public Int32 serverId = 0;
		public Int64 factionId = 0;
		public string factionName = "";

		public FriendFactionInfoChangeNotify() : base(19446, 1024) {}

		protected override Boolean MarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "roleId")
			{
				__os__.marshal(this.roleId);
				return true;
			}
			if (fieldName == "serverId")
			{
				__os__.marshal(this.serverId);
				return true;
			}
			if (fieldName == "factionId")
			{
				__os__.marshal(this.factionId);
				return true;
			}
			if (fieldName == "factionName")
			{
				__os__.marshal(this.factionName);
				return true;
			}
			// Unknown name, so nothing is written and false is returned.
			return false;
		}

		protected override Boolean UnmarshalField(String fieldName, OctetsStream __os__)
		{
			if (fieldName == "roleId")
			{
				this.roleId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "serverId")
			{
				this.serverId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "factionId")
			{
				this.factionId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "factionName")
			{
				this.factionName = __os__.unmarshal_String();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Numbers go through Append and the name through AppendEx, giving for example
		/// {FriendFactionInfoChangeNotify:{type:...,serial:...,roleId:...,serverId:...,factionId:...,factionName:...}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{FriendFactionInfoChangeNotify:{");
			sb.Append("type:").Append(this.GetProtocolType());
			sb.Append(",serial:").Append(this.GetSerial());
			sb.Append(",roleId:").Append(this.roleId);
			sb.Append(",serverId:").Append(this.serverId);
			sb.Append(",factionId:").Append(this.factionId);
			sb.Append(",factionName:").AppendEx(this.factionName);
			sb.Append("}}");
			return sb;
		}
	}
}
