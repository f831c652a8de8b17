/*
 * Holds fortuneId, id and hardness as ints and moves each through an OctetsStream by name. It has
 * the same fields and encodings as GRoomExtraThreeTeamDungeon but reports type code 20320, so the
 * two are told apart only by that code.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GRoomQuickEnterThreeTeamDungeonData : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// All three fields use the int encoding in both directions.
		/// </summary>
		public int fortuneId = 0;
		public int id = 0;
		public int hardness = 0;
		public GRoomQuickEnterThreeTeamDungeonData()
		{
		}

		public override int GetDataType() { return 20320; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "fortuneId")
			{
				__os__.marshal(fortuneId);
				return true;
			}
			else if (fieldName == "id")
			{
				__os__.marshal(id);
				return true;
			}
			else if (fieldName == "hardness")
			{
				__os__.marshal(hardness);
				return true;
			}
			// Any name other than the three fields returns false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "fortuneId")
			{
				fortuneId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "id")
			{
				id = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "hardness")
			{
				hardness = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Defaults render as {GRoomQuickEnterThreeTeamDungeonData:{fortuneId:0,id:0,hardness:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoomQuickEnterThreeTeamDungeonData:{");
			sb.Append("fortuneId:").Append(fortuneId);
			sb.Append(",id:").Append(id);
			sb.Append(",hardness:").Append(hardness);
			sb.Append("}}");
			return sb;
		}
	}

}
}
