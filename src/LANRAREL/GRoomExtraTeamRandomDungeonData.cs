/*
 * Combines an int dungeonId and an int creatorServerId with a 64-bit creator, and moves each
 * through an OctetsStream by field name. AppendTo renders all three values as text.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GRoomExtraTeamRandomDungeonData : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// dungeonId and creatorServerId use the int encoding in both directions.
		/// </summary>
		public int dungeonId = 0;
		public int creatorServerId = 0;
		/// <summary>
		/// creator is a long and is read back with unmarshal_long.
		/// </summary>
		public long creator = 0;
		public GRoomExtraTeamRandomDungeonData()
		{
		}

		public override int GetDataType() { return 23052; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonId")
			{
				__os__.marshal(dungeonId);
				return true;
			}
			else if (fieldName == "creatorServerId")
			{
				__os__.marshal(creatorServerId);
				return true;
			}
			else if (fieldName == "creator")
			{
				__os__.marshal(creator);
				return true;
			}
			// Names other than the three fields return false without writing.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "dungeonId")
			{
				dungeonId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "creatorServerId")
			{
				creatorServerId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "creator")
			{
				creator = __os__.unmarshal_long();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Defaults render as
		/// {GRoomExtraTeamRandomDungeonData:{dungeonId:0,creatorServerId:0,creator:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoomExtraTeamRandomDungeonData:{");
			sb.Append("dungeonId:").Append(dungeonId);
			sb.Append(",creatorServerId:").Append(creatorServerId);
			sb.Append(",creator:").Append(creator);
			sb.Append("}}");
			return sb;
		}
	}

}
}
