/*
 * Reads and writes an int-keyed dictionary of ConfChargeMonthlyRankingAward entries as a presence
 * flag, an Int32 count and key/value pairs. The IConfigSerializer members forward to the static
 * Read and Write. LuaWrite emits the same frame but hands each value to
 * ConfChargeMonthlyRankingAwardSerializer.LuaWrite rather than Write, and no matching reader for
 * that variant appears here.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfChargeMonthlyRankingAwardSerializer: IConfigSerializer
	{
		/// <summary>
		/// The flag, count and keys are laid out exactly as in Write, so only the per-value call
		/// differs between the two methods.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChargeMonthlyRankingAward> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChargeMonthlyRankingAwardSerializer.LuaWrite(o,d[k]);
		}
		}
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfChargeMonthlyRankingAward>)o);
		}
		public static ObjectDictionary<int, ConfChargeMonthlyRankingAward> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfChargeMonthlyRankingAward> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfChargeMonthlyRankingAward>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfChargeMonthlyRankingAwardSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChargeMonthlyRankingAward> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChargeMonthlyRankingAwardSerializer.Write(o,d[k]);
		}
		}
	}
}
