/*
 * Wraps a GRoomExtraTeamDungeonData together with the int serverId it belongs to. serverId uses
 * the int encoding, and the nested record goes through the stream's object overloads, so its own
 * field handling does the inner work.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GServerRoomExtraTeamDungeonData : LANRAREL.Common.MarshalData
	{
		public int serverId = 0;
		/// <summary>
		/// Starts as a fresh instance, so marshaling or printing before any read still has an
		/// object.
		/// </summary>
		public GRoomExtraTeamDungeonData roomData = new GRoomExtraTeamDungeonData();
		public GServerRoomExtraTeamDungeonData()
		{
		}

		public override int GetDataType() { return 20302; }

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
				roomData = (LANRAREL.Realm.GRoomExtraTeamDungeonData)__os__.unmarshal(roomData);
				return true;
			}
			return false;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GServerRoomExtraTeamDungeonData:{");
			sb.Append("serverId:").Append(serverId);
			// The nested record is printed by AppendEx after serverId, for example starting
			// {GServerRoomExtraTeamDungeonData:{serverId:0,roomData: for a default instance.
			sb.Append(",roomData:").AppendEx(roomData);
			sb.Append("}}");
			return sb;
		}
	}

}
}
