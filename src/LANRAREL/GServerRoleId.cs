/*
 * Identifies a role by a 64-bit roleId together with an int serverId, serializing each by field
 * name through an OctetsStream, with AppendTo giving a text form.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GServerRoleId : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// roleId is read back with unmarshal_long and serverId with unmarshal_int, matching the
		/// overloads used to write them.
		/// </summary>
		public long roleId = 0;
		public int serverId = 0;
		public GServerRoleId()
		{
		}

		public override int GetDataType() { return 19447; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roleId")
			{
				__os__.marshal(roleId);
				return true;
			}
			else if (fieldName == "serverId")
			{
				__os__.marshal(serverId);
				return true;
			}
			// Any other name returns false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roleId")
			{
				roleId = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "serverId")
			{
				serverId = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Defaults render as {GServerRoleId:{roleId:0,serverId:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GServerRoleId:{");
			sb.Append("roleId:").Append(roleId);
			sb.Append(",serverId:").Append(serverId);
			sb.Append("}}");
			return sb;
		}
	}

}
}
