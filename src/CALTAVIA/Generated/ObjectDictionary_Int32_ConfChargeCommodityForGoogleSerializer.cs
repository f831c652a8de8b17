/*
 * Converts an int-keyed dictionary of ConfChargeCommodityForGoogle entries to and from a binary
 * stream. The IConfigSerializer members cast and forward to the static Read and Write. The layout
 * is a presence flag, an Int32 count, then each key followed by its value, and
 * ConfChargeCommodityForGoogleSerializer supplies the bytes for each value.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfChargeCommodityForGoogleSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfChargeCommodityForGoogle>)o);
		}
		public static ObjectDictionary<int, ConfChargeCommodityForGoogle> Read(System.IO.BinaryReader o)
		{
			// A false flag means Write was handed null, so no count or entries follow and null
			// comes back.
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfChargeCommodityForGoogle> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfChargeCommodityForGoogle>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfChargeCommodityForGoogleSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChargeCommodityForGoogle> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChargeCommodityForGoogleSerializer.Write(o,d[k]);
		}
		}
	}
}
