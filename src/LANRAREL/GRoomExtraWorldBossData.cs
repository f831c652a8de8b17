/*
 * Holds four int values, serverId, openServerDay, dungeonId and bossId, and writes or reads any
 * one of them through an OctetsStream when its name is passed. AppendTo renders all four values in
 * declaration order.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GRoomExtraWorldBossData : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// All four fields are int, and each has a matching unmarshal_int branch under the same
		/// name.
		/// </summary>
		public int serverId = 0;
		public int openServerDay = 0;
		public int dungeonId = 0;
		public int bossId = 0;
		public GRoomExtraWorldBossData()
		{
		}

		public override int GetDataType() { return 159; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "serverId")
			{
				__os__.marshal(serverId);
				return true;
			}
			else if (fieldName == "openServerDay")
			{
				__os__.marshal(openServerDay);
				return true;
			}
			else if (fieldName == "dungeonId")
			{
				__os__.marshal(dungeonId);
				return true;
			}
			else if (fieldName == "bossId")
			{
				__os__.marshal(bossId);
				return true;
			}
			// Names outside the four fields write nothing and return false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "serverId")
			{
				serverId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "openServerDay")
			{
				openServerDay = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "dungeonId")
			{
				dungeonId = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "bossId")
			{
				bossId = __os__.unmarshal_int();
				return true;
			}
			// Unknown names leave the fields as they were and return false.
			return false;
		}

		/// <summary>
		/// Defaults render as
		/// {GRoomExtraWorldBossData:{serverId:0,openServerDay:0,dungeonId:0,bossId:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoomExtraWorldBossData:{");
			sb.Append("serverId:").Append(serverId);
			sb.Append(",openServerDay:").Append(openServerDay);
			sb.Append(",dungeonId:").Append(dungeonId);
			sb.Append(",bossId:").Append(bossId);
			sb.Append("}}");
			return sb;
		}
	}

}
}
