/*
 * Holds three int values, fortuneId, id and hardness, each serialized by name through an
 * OctetsStream. The class is nested as roomData inside GServerRoomExtraThreeTeamDungeon.
 * GRoomQuickEnterThreeTeamDungeonData has the same three fields and encodings but reports type
 * code 20320 instead of 20300.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GRoomExtraThreeTeamDungeon : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// All three fields are int and go through the stream with the int encoding on both sides.
		/// </summary>
		public int fortuneId = 0;
		public int id = 0;
		public int hardness = 0;
		public GRoomExtraThreeTeamDungeon()
		{
		}

		public override int GetDataType() { return 20300; }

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
			// Any other name returns false.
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
		/// Defaults render as {GRoomExtraThreeTeamDungeon:{fortuneId:0,id:0,hardness:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoomExtraThreeTeamDungeon:{");
			sb.Append("fortuneId:").Append(fortuneId);
			sb.Append(",id:").Append(id);
			sb.Append(",hardness:").Append(hardness);
			sb.Append("}}");
			return sb;
		}
	}

}
}
