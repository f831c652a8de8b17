/*
 * Holds one int dungeonId that is serialized by name through an OctetsStream. The class is also
 * nested as roomData inside GServerRoomExtraTeamDungeonData.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GRoomExtraTeamDungeonData : LANRAREL.Common.MarshalData
	{
		public int dungeonId = 0;
		public GRoomExtraTeamDungeonData()
		{
		}

		public override int GetDataType() { return 115; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonId")
			{
				__os__.marshal(dungeonId);
				return true;
			}
			// Any name but dungeonId returns false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonId")
			{
				dungeonId = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		/// <summary>
		/// A default instance renders as {GRoomExtraTeamDungeonData:{dungeonId:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoomExtraTeamDungeonData:{");
			sb.Append("dungeonId:").Append(dungeonId);
			sb.Append("}}");
			return sb;
		}
	}

}
}
