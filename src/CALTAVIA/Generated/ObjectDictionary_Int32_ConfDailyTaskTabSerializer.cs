/*
 * Serializes an int-keyed dictionary of ConfDailyTaskTab entries to binary and back: a presence
 * flag, a count, then each key with its value. ConfDailyTaskTabSerializer writes and reads each
 * value, and the interface members forward here.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfDailyTaskTabSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		/// <summary>
		/// The interface member returns the typed dictionary as object, so a null result from the
		/// absent flag reaches the caller unchanged.
		/// </summary>
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfDailyTaskTab>)o);
		}
		public static ObjectDictionary<int, ConfDailyTaskTab> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfDailyTaskTab> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfDailyTaskTab>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfDailyTaskTabSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfDailyTaskTab> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfDailyTaskTabSerializer.Write(o,d[k]);
		}
		}
	}
}
