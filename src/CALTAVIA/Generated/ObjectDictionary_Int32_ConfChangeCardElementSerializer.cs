/*
 * Serializes an int-keyed ObjectDictionary of ConfChangeCardElement as a presence flag, an Int32
 * count and key/value pairs, with values handled by ConfChangeCardElementSerializer. Besides the
 * Read/Write pair used through IConfigSerializer, LuaWrite emits the same flag, count and key
 * framing but hands each value to the element serializer's LuaWrite, so only the value bytes can
 * differ.
 */
using System.IO;
using System.Collections.Generic;

namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfChangeCardElementSerializer : IConfigSerializer
	{
		public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfChangeCardElement> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfChangeCardElementSerializer.LuaWrite(o, d[key]);
			}
		}

		public ConfigFieldInfo[] Fields { get { return null; } }

		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}

		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfChangeCardElement>)o);
		}

		public static ObjectDictionary<int, ConfChangeCardElement> Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			int count = o.ReadInt32();
			// Capacity comes from the stored count, and keys use the shared Int32 comparer.
			var d = new ObjectDictionary<int, ConfChangeCardElement>(count, (IEqualityComparer<int>) Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i++)
			{
				int key = o.ReadInt32();
				d.Add(key, ConfChangeCardElementSerializer.Read(o));
			}
			return d;
		}

		public static void Write(BinaryWriter o, ObjectDictionary<int, ConfChangeCardElement> d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.Count);
			foreach (int key in d.Keys)
			{
				o.Write(key);
				ConfChangeCardElementSerializer.Write(o, d[key]);
			}
		}
	}
}
