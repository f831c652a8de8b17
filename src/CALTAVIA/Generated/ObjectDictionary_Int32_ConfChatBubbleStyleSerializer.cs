/*
 * Converts an int-keyed dictionary of ConfChatBubbleStyle entries to and from binary: a presence
 * flag, an Int32 count, then each key and its value. ConfChatBubbleStyleSerializer handles the
 * values, and the interface members forward here.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfChatBubbleStyleSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfChatBubbleStyle>)o);
		}
		public static ObjectDictionary<int, ConfChatBubbleStyle> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfChatBubbleStyle> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfChatBubbleStyle>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfChatBubbleStyleSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChatBubbleStyle> d)
		{
			o.Write(d != null);
			if (d == null) return;
		// The stream carries no end marker, so the reader learns how many pairs follow only from
		// this 4-byte count.
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChatBubbleStyleSerializer.Write(o,d[k]);
		}
		}
	}
}
