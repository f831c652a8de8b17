using System.Text;
using LANRAREL.Common;

namespace LANRAREL.Realm
{
	/// <summary>
	/// Network record for one peak arena opponent: the opponent's role info plus its rank.
	/// </summary>
	public sealed class GPeakArenaOpponent : Bean
	{
		public override int GetDataType()
		{
			return 16381;
		}

		public override StringBuilder AppendTo(StringBuilder sb)
		{
			// info may be unset on a fresh instance; it is then written as empty.
			sb.Append("<GPeakArenaOpponent info=\"{" + info?.ToString() + "}\" rank=\"" + rank + "\">");
			sb.Append("</GPeakArenaOpponent>");
			return sb;
		}

		public static GPeakArenaOpponent New()
		{
			return new GPeakArenaOpponent();
		}

		/// <summary>
		/// Null until assigned; New() does not create it.
		/// </summary>
		public GRoleInfo info;

		public int rank;
	}
}
