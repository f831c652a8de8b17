/*
 * Pairs a 64-bit factionId with an int factionBossChapterId and serializes each by name through an
 * OctetsStream. AppendTo renders both values as text.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GRoomExtraFactionBossData : LANRAREL.Common.MarshalData
	{
		/// <summary>
		/// factionId is a long, so it is written through the long overload and UnmarshalField reads
		/// it back with unmarshal_long to match.
		/// </summary>
		public long factionId = 0;
		public int factionBossChapterId = 0;
		public GRoomExtraFactionBossData()
		{
		}

		public override int GetDataType() { return 117; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "factionId")
			{
				__os__.marshal(factionId);
				return true;
			}
			else if (fieldName == "factionBossChapterId")
			{
				__os__.marshal(factionBossChapterId);
				return true;
			}
			// Any name other than the two fields returns false without writing.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "factionId")
			{
				factionId = __os__.unmarshal_long();
				return true;
			}
			else if (fieldName == "factionBossChapterId")
			{
				factionBossChapterId = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Defaults render as {GRoomExtraFactionBossData:{factionId:0,factionBossChapterId:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GRoomExtraFactionBossData:{");
			sb.Append("factionId:").Append(factionId);
			sb.Append(",factionBossChapterId:").Append(factionBossChapterId);
			sb.Append("}}");
			return sb;
		}
	}

}
}
