/*
 * Reads and writes an int-keyed dictionary of ConfChargeWeeklyRankingAward entries as a presence
 * flag, an Int32 count and key/value pairs, with the interface members forwarding to the static
 * Read and Write. LuaWrite writes the same flag, count and keys but passes each value to
 * ConfChargeWeeklyRankingAwardSerializer.LuaWrite.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfChargeWeeklyRankingAwardSerializer: IConfigSerializer
	{
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChargeWeeklyRankingAward> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChargeWeeklyRankingAwardSerializer.LuaWrite(o,d[k]);
		}
		}
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfChargeWeeklyRankingAward>)o);
		}
		public static ObjectDictionary<int, ConfChargeWeeklyRankingAward> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfChargeWeeklyRankingAward> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfChargeWeeklyRankingAward>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfChargeWeeklyRankingAwardSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChargeWeeklyRankingAward> d)
		{
			// BinaryWriter writes the bool as one byte, which is the byte Read checks with
			// ReadBoolean before anything else. A null dictionary therefore costs exactly one
			// byte.
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChargeWeeklyRankingAwardSerializer.Write(o,d[k]);
		}
		}
	}
}
