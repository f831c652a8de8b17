/*
 * Serializes ConfChargeWeeklyRankingAward as a presence flag, then the bonuses array, then id and
 * max_rank as 32-bit ints. Besides Read and Write, it offers a LuaWrite variant that follows the
 * same field order.
 */
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfChargeWeeklyRankingAwardSerializer:IConfigSerializer
	{
		/// <summary>
		/// LuaWrite differs from Write only in sending bonuses through
		/// ArrayConfBonusSerializer.LuaWrite, so any difference between the two layouts comes from
		/// that nested call alone.
		/// </summary>
		public static void LuaWrite(BinaryWriter o, ConfChargeWeeklyRankingAward d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
			o.Write(d.id);
			o.Write(d.max_rank);
		}
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfChargeWeeklyRankingAward)o); }
		public static ConfChargeWeeklyRankingAward Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfChargeWeeklyRankingAward d = new ConfChargeWeeklyRankingAward();
			// bonuses comes first, so id and max_rank are read only after the whole array has been
			// consumed.
			d.bonuses = ArrayConfBonusSerializer.Read(o);
			d.id = o.ReadInt32();
			d.max_rank = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfChargeWeeklyRankingAward d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfBonusSerializer.Write(o, d.bonuses);
			o.Write(d.id);
			o.Write(d.max_rank);
		}
	}
}
