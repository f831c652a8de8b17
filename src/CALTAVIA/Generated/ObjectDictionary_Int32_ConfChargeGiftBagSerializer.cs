/*
 * Round-trips an int-keyed dictionary of ConfChargeGiftBag entries through binary streams. Static
 * Read and Write do the work, the IConfigSerializer members cast and forward, and
 * ConfChargeGiftBagSerializer handles each value.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfChargeGiftBagSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfChargeGiftBag>)o);
		}
		public static ObjectDictionary<int, ConfChargeGiftBag> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfChargeGiftBag> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfChargeGiftBag>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfChargeGiftBagSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChargeGiftBag> d)
		{
			// The flag comes first so Read can tell null from empty: null gives just false, while
			// an empty dictionary gives true and a count of 0.
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChargeGiftBagSerializer.Write(o,d[k]);
		}
		}
	}
}
