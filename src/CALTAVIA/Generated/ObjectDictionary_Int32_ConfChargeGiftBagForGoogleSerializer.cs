/*
 * Writes an int-keyed dictionary of ConfChargeGiftBagForGoogle entries as a presence flag, an
 * Int32 count and key/value pairs, and reads that layout back. Values are delegated to
 * ConfChargeGiftBagForGoogleSerializer, and the interface members forward to the static methods.
 */
namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfChargeGiftBagForGoogleSerializer: IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(System.IO.BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o)
		{
			Write(writer, (ObjectDictionary<int, ConfChargeGiftBagForGoogle>)o);
		}
		public static ObjectDictionary<int, ConfChargeGiftBagForGoogle> Read(System.IO.BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ObjectDictionary<int, ConfChargeGiftBagForGoogle> d = null;
			// This count goes to the dictionary constructor and bounds the loop, so it must match
			// the number of pairs Write emitted, or every later read on the stream falls out of
			// step.
			int count = o.ReadInt32();
			d = new ObjectDictionary<int, ConfChargeGiftBagForGoogle>(count, Singleton<Int32EqualityComparer>.Instance);
			for (int i = 0; i < count; i ++)
			{
				var k = o.ReadInt32();
				var v = ConfChargeGiftBagForGoogleSerializer.Read(o);
				d.Add(k, v);
			}
			return d;
		}
		public static void Write(System.IO.BinaryWriter o, ObjectDictionary<int, ConfChargeGiftBagForGoogle> d)
		{
			o.Write(d != null);
			if (d == null) return;
		int count = d.Count;
		o.Write(count);
		foreach (var k in d.Keys)
		{
			o.Write(k);
			 ConfChargeGiftBagForGoogleSerializer.Write(o,d[k]);
		}
		}
	}
}
