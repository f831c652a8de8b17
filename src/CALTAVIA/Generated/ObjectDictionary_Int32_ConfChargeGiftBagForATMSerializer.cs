/*
 * Serializes an int-keyed dictionary of ConfChargeGiftBagForATM entries to a BinaryWriter and
 * rebuilds it from a BinaryReader, with the interface members casting and forwarding to the static
 * pair. Each entry is an Int32 key followed by the bytes ConfChargeGiftBagForATMSerializer
 * produces for the value.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfChargeGiftBagForATMSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			// An object of any other type makes this cast throw InvalidCastException. A null
			// reference passes through and is written as a lone false flag.
			Write(writer, (ObjectDictionary<int, ConfChargeGiftBagForATM>)o);
		}
		public static ObjectDictionary<int, ConfChargeGiftBagForATM> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfChargeGiftBagForATM> d = null;
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfChargeGiftBagForATM>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfChargeGiftBagForATMSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChargeGiftBagForATM> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChargeGiftBagForATMSerializer.Write(o,d[k]);
		}
		}
	}
}
