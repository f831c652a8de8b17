/*
 * Round-trips an int-keyed dictionary of ConfCommonEmoticon entries through a binary stream.
 * ConfCommonEmoticonSerializer handles each value, and the interface members forward to the static
 * Read and Write.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfCommonEmoticonSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfCommonEmoticon>)o);
		}
		public static ObjectDictionary<int, ConfCommonEmoticon> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfCommonEmoticon> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfCommonEmoticon>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfCommonEmoticonSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfCommonEmoticon> d)
		{
			// For one entry with key 7, this writes true (1 byte), the count 1 (4 bytes), the key
			// 7 (4 bytes), then the value's bytes.
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfCommonEmoticonSerializer.Write(o,d[k]);
		}
		}
	}
}
