/*
 * Writes an int-keyed dictionary of ConfChatEmoticon entries as a flag, a count and key/value
 * pairs, and reads that layout back. The IConfigSerializer members cast and forward to the static
 * methods.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfChatEmoticonSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfChatEmoticon>)o);
		}
		public static ObjectDictionary<int, ConfChatEmoticon> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfChatEmoticon> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfChatEmoticon>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				// The value is read straight from the shared reader with no length prefix, so the
				// next key starts wherever ConfChatEmoticonSerializer.Read stops consuming.
				var v = ConfChatEmoticonSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChatEmoticon> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChatEmoticonSerializer.Write(o,d[k]);
		}
		}
	}
}
