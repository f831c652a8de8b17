/*
 * Records one helper entry made of an area id, a server id, a role id, a role name and a help
 * timestamp, and converts each field to and from an OctetsStream by name. Ints go through marshal
 * and unmarshal_int, the role id and time through unmarshal_long, and the name through
 * unmarshal_String. Unknown names return false.
 */
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	// 帮助虫灾处理的参与者
	public class GFarmWormHelper : LANRAREL.Common.MarshalData
	{
		public int farmAreaId = 0; // 被虫灾侵扰的农场ID
		public int serverId = 0; // 角色的原服ID
		public long roleId = 0L; // 角色ID
		public string roleName = ""; // 角色名称
		public long helpTime = 0L; // 帮助时间
		public GFarmWormHelper()
		{
		}

		/// <summary>
		/// Constant code 85; no other class in this set returns the same value.
		/// </summary>
		public override int GetDataType() 
		{
			return 85;
		}

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "farmAreaId")
			{
				__os__.marshal(farmAreaId);
				return true;
			}
		if (fieldName == "serverId")
			{
				__os__.marshal(serverId);
				return true;
			}
		if (fieldName == "roleId")
			{
				__os__.marshal(roleId);
				return true;
			}
		if (fieldName == "roleName")
			{
				__os__.marshal(roleName);
				return true;
			}
		if (fieldName == "helpTime")
			{
				__os__.marshal(helpTime);
				return true;
			}
			// A name that matches none of the five fields writes nothing and returns false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "farmAreaId")
			{
				farmAreaId = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "serverId")
			{
				serverId = __os__.unmarshal_int();
				return true;
			}
		if (fieldName == "roleId")
			{
				roleId = __os__.unmarshal_long();
				return true;
			}
		if (fieldName == "roleName")
			{
				roleName = __os__.unmarshal_String();
				return true;
			}
		if (fieldName == "helpTime")
			{
				helpTime = __os__.unmarshal_long();
				return true;
			}

			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// Example:
			// {GFarmWormHelper:{farmAreaId:4,serverId:1,roleId:1001,roleName:...,helpTime:...}},
			// with only the name passed through AppendEx.
			sb.Append("{GFarmWormHelper:{");
			sb.Append("farmAreaId:").Append(farmAreaId);
			sb.Append(",serverId:").Append(serverId);
			sb.Append(",roleId:").Append(roleId);
			LANRAREL.IO.ProtocolExtension.AppendEx(sb.Append(",roleName:"), roleName);
			sb.Append(",helpTime:").Append(helpTime);
			sb.Append("}}");
			return sb;
		}

	}

}
