/*
 * Reads and writes an int-keyed dictionary of ConfDailyTasksGift entries on a binary stream. The
 * layout is a presence flag, an Int32 count and key/value pairs, with values delegated to
 * ConfDailyTasksGiftSerializer and the interface members forwarding to the static methods.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfDailyTasksGiftSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfDailyTasksGift>)o);
		}
		public static ObjectDictionary<int, ConfDailyTasksGift> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfDailyTasksGift> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfDailyTasksGift>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfDailyTasksGiftSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfDailyTasksGift> d)
		{
			// The flag must precede the count, because Read decides from this single byte whether
			// any count or entries follow.
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfDailyTasksGiftSerializer.Write(o,d[k]);
		}
		}
	}
}
