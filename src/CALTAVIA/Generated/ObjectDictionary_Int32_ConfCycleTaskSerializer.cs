/*
 * Converts an int-keyed dictionary of ConfCycleTask entries to and from binary as a presence flag,
 * an Int32 count and key/value pairs. The interface members cast and forward to the static
 * methods.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfCycleTaskSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfCycleTask>)o);
		}
		public static ObjectDictionary<int, ConfCycleTask> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfCycleTask> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfCycleTask>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				// ConfCycleTaskSerializer.Read consumes exactly the value bytes here, leaving the
				// reader positioned at the next key or past the dictionary.
				var v = ConfCycleTaskSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfCycleTask> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfCycleTaskSerializer.Write(o,d[k]);
		}
		}
	}
}
