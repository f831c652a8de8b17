/*
 * Carries two int values, server and monsterLevel, and writes or reads either one through an
 * OctetsStream when its field name is passed. Both directions use the int encoding, and AppendTo
 * gives a text form.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GRoomExtraCrossServerBossData : LANRAREL.Common.MarshalData
	{
		public int server = 0;
		public int monsterLevel = 0;
		public GRoomExtraCrossServerBossData()
		{
		}

		public override int GetDataType() { return 20301; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "server")
			{
				__os__.marshal(server);
				return true;
			}
			else if (fieldName == "monsterLevel")
			{
				__os__.marshal(monsterLevel);
				return true;
			}
			// Names other than server and monsterLevel write nothing and return false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "server")
			{
				server = __os__.unmarshal_int();
				return true;
			}
			else if (fieldName == "monsterLevel")
			{
				monsterLevel = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Defaults render as {GRoomExtraCrossServerBossData:{server:0,monsterLevel:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoomExtraCrossServerBossData:{");
			sb.Append("server:").Append(server);
			sb.Append(",monsterLevel:").Append(monsterLevel);
			sb.Append("}}");
			return sb;
		}
	}

}
}
