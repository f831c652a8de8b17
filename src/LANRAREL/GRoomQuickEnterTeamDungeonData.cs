/*
 * Wraps a single int, index, that is serialized by name through an OctetsStream and shown as text.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GRoomQuickEnterTeamDungeonData : LANRAREL.Common.MarshalData
	{
		public int index = 0;
		public GRoomQuickEnterTeamDungeonData()
		{
		}

		public override int GetDataType() { return 20319; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "index")
			{
				__os__.marshal(index);
				return true;
			}
			// Every name except index returns false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "index")
			{
				index = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		/// <summary>
		/// A default instance renders as {GRoomQuickEnterTeamDungeonData:{index:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoomQuickEnterTeamDungeonData:{");
			sb.Append("index:").Append(index);
			sb.Append("}}");
			return sb;
		}
	}

}
}
