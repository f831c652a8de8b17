/*
 * Reads and writes an int-keyed dictionary of ConfCurrency entries on binary streams: a flag, a
 * count, then each key and its value. ConfCurrencySerializer supplies the value bytes, and the
 * IConfigSerializer members forward here.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfCurrencySerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfCurrency>)o);
		}
		public static ObjectDictionary<int, ConfCurrency> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfCurrency> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfCurrency>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfCurrencySerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfCurrency> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		// Each key is looked up with d[k] as it is enumerated, so key and value reach the stream
		// side by side, as Read expects.
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfCurrencySerializer.Write(o,d[k]);
		}
		}
	}
}
