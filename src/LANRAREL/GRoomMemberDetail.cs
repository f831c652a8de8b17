/*
 * Describes a room member as a bool flag plus a nested GRoleInfo. Both values are marshaled
 * through an OctetsStream by field name, and the nested record goes through the stream's object
 * overloads.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GRoomMemberDetail : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// Written with the bool overload and read back with unmarshal_bool.
		/// </summary>
		public bool roomManager = false;
		/// <summary>
		/// Starts as a fresh GRoleInfo, so the roleInfo branches of MarshalField and AppendTo have
		/// an object to work on.
		/// </summary>
		public GRoleInfo roleInfo = new GRoleInfo();
		public GRoomMemberDetail()
		{
		}

		public override int GetDataType() { return 118; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roomManager")
			{
				__os__.marshal(roomManager);
				return true;
			}
			else if (fieldName == "roleInfo")
			{
				__os__.marshal(roleInfo);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "roomManager")
			{
				roomManager = __os__.unmarshal_bool();
				return true;
			}
			else if (fieldName == "roleInfo")
			{
				// The current instance is passed to unmarshal, and the returned object, cast to
				// GRoleInfo, replaces the field.
				roleInfo = (LANRAREL.Realm.GRoleInfo)__os__.unmarshal(roleInfo);
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoomMemberDetail:{");
			// StringBuilder.Append(bool) writes True or False, so a default member shows
			// roomManager:False.
			sb.Append("roomManager:").Append(roomManager);
			sb.Append(",roleInfo:").AppendEx(roleInfo);
			sb.Append("}}");
			return sb;
		}
	}

}
}
