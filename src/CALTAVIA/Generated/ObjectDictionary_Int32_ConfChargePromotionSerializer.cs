/*
 * Serializes an int-keyed dictionary of ConfChargePromotion entries to a binary stream and back.
 * The interface members cast and forward to the static methods, and ConfChargePromotionSerializer
 * handles the value bytes between keys.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfChargePromotionSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfChargePromotion>)o);
		}
		public static ObjectDictionary<int, ConfChargePromotion> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfChargePromotion> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfChargePromotion>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				// The key is read before the value, mirroring Write, which emits each key ahead of
				// its value. Swapping the order on either side would misread every entry.
				var k = o.ReadInt32();
				var v = ConfChargePromotionSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChargePromotion> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChargePromotionSerializer.Write(o,d[k]);
		}
		}
	}
}
