/*
 * Holds a per-role damage entry made of a server id, a role id, a role name and a long damage
 * total, reported as data type 114. The named-field marshal and unmarshal methods return true only
 * for these four names. It is the element type of allRoleDamage in
 * MultiBattleDungeonRoleEnterNotifySelf.
 */
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;
namespace LANRAREL.Realm
{
	public class MultiBattleDungeonRoleDamageInfo : LANRAREL.Common.MarshalData
	{
		public int  serverId = 0;
		public long  roleId = 0;
		public string  roleName = string.Empty;
		public long  damage = 0;
		public MultiBattleDungeonRoleDamageInfo() { }
		public override int GetDataType() { return 114; }
		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "serverId") {
				__os__.marshal(serverId);
				return true;
			}
			if (fieldName == "roleId") {
				__os__.marshal(roleId);
				return true;
			}
			if (fieldName == "roleName") {
				__os__.marshal(roleName);
				return true;
			}
			if (fieldName == "damage") {
				__os__.marshal(damage);
				return true;
			}
			return false;
		}
		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "serverId") {
				serverId = __os__.unmarshal_int();
				return true;
			}
			if (fieldName == "roleId") {
				roleId = __os__.unmarshal_long();
				return true;
			}
			if (fieldName == "roleName") {
				// The name is read with unmarshal_String, matching the string overload of marshal
				// used in MarshalField.
				roleName = __os__.unmarshal_String();
				return true;
			}
			if (fieldName == "damage") {
				damage = __os__.unmarshal_long();
				return true;
			}
			return false;
		}
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{MultiBattleDungeonRoleDamageInfo:{");
			sb.Append("serverId:").Append(serverId);
			sb.Append(",roleId:").Append(roleId);
			sb.Append(",roleName:");
			// Unlike the numeric fields, roleName is printed through ProtocolExtension.AppendEx
			// instead of a direct Append.
			ProtocolExtension.AppendEx(sb, roleName);
			sb.Append(",damage:").Append(damage);
			sb.Append("}}");
			return sb;
		}
	}
}
