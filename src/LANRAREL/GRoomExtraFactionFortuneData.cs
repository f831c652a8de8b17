/*
 * Wraps a single int, factionFortuneId, that is written and read by name through an OctetsStream
 * and shown as text by AppendTo.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GRoomExtraFactionFortuneData : LANRAREL.Common.MarshalData
	{
		public int factionFortuneId = 0;
		public GRoomExtraFactionFortuneData()
		{
		}

		public override int GetDataType() { return 116; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "factionFortuneId")
			{
				__os__.marshal(factionFortuneId);
				return true;
			}
			// Every name except factionFortuneId returns false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "factionFortuneId")
			{
				factionFortuneId = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		/// <summary>
		/// A default instance renders as {GRoomExtraFactionFortuneData:{factionFortuneId:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoomExtraFactionFortuneData:{");
			sb.Append("factionFortuneId:").Append(factionFortuneId);
			sb.Append("}}");
			return sb;
		}
	}

}
}
