/*
 * Writes an int-keyed dictionary of ConfDailyPlay entries as a flag, an Int32 count and key/value
 * pairs, and reads the same layout back. The IConfigSerializer members cast and forward to the
 * static methods.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfDailyPlaySerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfDailyPlay>)o);
		}
		public static ObjectDictionary<int, ConfDailyPlay> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfDailyPlay> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfDailyPlay>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfDailyPlaySerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfDailyPlay> d)
		{
			o.Write(d != null);
			if (d == null) return;
		// The count comes from d.Count before enumeration and must equal the number of keys
		// visited, because Read loops exactly that many times.
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfDailyPlaySerializer.Write(o,d[k]);
		}
		}
	}
}
