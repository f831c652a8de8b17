/*
 * Wraps a GRoomExtraThreeTeamDungeon together with the int serverId it belongs to. serverId is
 * sent as an int, and the nested record goes through the stream's object overloads, which hand the
 * work to its own field handling.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GServerRoomExtraThreeTeamDungeon : LANRAREL.Common.MarshalData
	{
		public int serverId = 0;
		/// <summary>
		/// Starts as a fresh instance, so marshaling or printing before any read still has an
		/// object.
		/// </summary>
		public GRoomExtraThreeTeamDungeon roomData = new GRoomExtraThreeTeamDungeon();
		public GServerRoomExtraThreeTeamDungeon()
		{
		}

		public override int GetDataType() { return 20303; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "serverId")
			{
				__os__.marshal(serverId);
				return true;
			}
			else if (fieldName == "roomData")
			{
				__os__.marshal(roomData);
				return true;
			}
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "serverId")
			{
				serverId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "roomData")
			{
				// The current roomData is handed to unmarshal, and the returned object, cast back,
				// becomes the field.
				roomData = (LANRAREL.Realm.GRoomExtraThreeTeamDungeon)__os__.unmarshal(roomData);
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GServerRoomExtraThreeTeamDungeon:{");
			sb.Append("serverId:").Append(serverId);
			// The nested record is printed by AppendEx after serverId, so a default instance
			// starts {GServerRoomExtraThreeTeamDungeon:{serverId:0,roomData:.
			sb.Append(",roomData:").AppendEx(roomData);
			sb.Append("}}");
			return sb;
		}
	}

}
}
