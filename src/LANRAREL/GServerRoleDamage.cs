/*
 * Ties an int serverId and a 64-bit roleId to a 64-bit damage total. Each value is serialized by
 * field name through an OctetsStream, and AppendTo prints the three values as text.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GServerRoleDamage : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// serverId is int, while roleId and damage are long and are read back with unmarshal_long.
		/// </summary>
		public int serverId = 0;
		public long roleId = 0;
		public long damage = 0;
		public GServerRoleDamage()
		{
		}

		public override int GetDataType() { return 20125; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "serverId")
			{
				__os__.marshal(serverId);
				return true;
			}
			else if (fieldName == "roleId")
			{
				__os__.marshal(roleId);
				return true;
			}
			else if (fieldName == "damage")
			{
				__os__.marshal(damage);
				return true;
			}
			// Names other than the three fields write nothing and return false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "serverId")
			{
				serverId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "roleId")
			{
				roleId = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "damage")
			{
				damage = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Defaults render as {GServerRoleDamage:{serverId:0,roleId:0,damage:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GServerRoleDamage:{");
			sb.Append("serverId:").Append(serverId);
			sb.Append(",roleId:").Append(roleId);
			sb.Append(",damage:").Append(damage);
			sb.Append("}}");
			return sb;
		}
	}

}
}
