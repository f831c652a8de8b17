/*
 * Reads and writes an int-keyed dictionary of ConfChargeCommodity entries on a binary stream, with
 * the IConfigSerializer members forwarding to the static Read and Write. Write and LuaWrite lay
 * down the same frame: a presence flag, an Int32 count, then key/value pairs. They differ only in
 * which ConfChargeCommoditySerializer method writes each value.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfChargeCommoditySerializer: IConfigSerializer
	{
		/// <summary>
		/// For null only a false flag is written. For two entries it writes true, the count 2, then
		/// key, value, key, value, with each value going through
		/// ConfChargeCommoditySerializer.LuaWrite.
		/// </summary>
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChargeCommodity> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChargeCommoditySerializer.LuaWrite(o,d[k]);
		}
		}
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfChargeCommodity>)o);
		}
		public static ObjectDictionary<int, ConfChargeCommodity> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfChargeCommodity> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfChargeCommodity>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfChargeCommoditySerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChargeCommodity> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChargeCommoditySerializer.Write(o,d[k]);
		}
		}
	}
}
