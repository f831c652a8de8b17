/*
 * Wraps a single int, rank, that is serialized by name through an OctetsStream and shown as text.
 */
using System.Text;
using UnityEngine;
using LANRAREL.Common;
using LANRAREL.IO;

namespace LANRAREL
{
namespace Realm
{
	public class GServerBattleOpponentRequest : LANRAREL.Common.MarshalData
	{
		public int rank = 0;
		public GServerBattleOpponentRequest()
		{
		}

		public override int GetDataType() { return 233; }

		protected override bool MarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "rank")
			{
				__os__.marshal(rank);
				return true;
			}
			// Every name except rank returns false.
			return false;
		}

		protected override bool UnmarshalField(string fieldName, LANRAREL.Common.OctetsStream __os__)
		{
			if (fieldName == "rank")
			{
				rank = __os__.unmarshal_int();
				return true;
			}
			return false;
		}

		/// <summary>
		/// A default instance renders as {GServerBattleOpponentRequest:{rank:0}}.
		/// </summary>
		public override StringBuilder AppendTo(StringBuilder sb)
		{
			sb.Append("{GServerBattleOpponentRequest:{");
			sb.Append("rank:").Append(rank);
			sb.Append("}}");
			return sb;
		}
	}

}
}
