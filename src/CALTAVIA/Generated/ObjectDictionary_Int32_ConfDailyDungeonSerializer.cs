/*
 * Round-trips an int-keyed dictionary of ConfDailyDungeon entries through binary streams, with a
 * presence flag, a count and key/value pairs. ConfDailyDungeonSerializer handles each value, and
 * the interface members forward to the static pair.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfDailyDungeonSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfDailyDungeon>)o);
		}
		public static ObjectDictionary<int, ConfDailyDungeon> Read(System.IO.BinaryReader o)
		{
			// A false flag returns null at once. A true flag with a count of 0 yields an empty
			// dictionary instead.
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfDailyDungeon> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfDailyDungeon>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfDailyDungeonSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfDailyDungeon> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfDailyDungeonSerializer.Write(o,d[k]);
		}
		}
	}
}
