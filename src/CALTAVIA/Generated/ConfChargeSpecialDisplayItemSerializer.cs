/*
 * Serializes a ConfChargeSpecialDisplayItem as a presence flag, two 32-bit ints, and a string.
 * Read consumes the fields in the same order that Write emits them.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfChargeSpecialDisplayItemSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfChargeSpecialDisplayItem)o); }
		public static ConfChargeSpecialDisplayItem Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfChargeSpecialDisplayItem d = new ConfChargeSpecialDisplayItem();
			d.charge_id = o.ReadInt32();
			d.charge_special_amount = o.ReadInt32();
			// charge_special_name goes through StringSerializer rather than
			// BinaryReader.ReadString, so both sides must use that helper to agree on the string's
			// encoding.
			d.charge_special_name = StringSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfChargeSpecialDisplayItem d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.charge_id);
			o.Write(d.charge_special_amount);
			StringSerializer.Write(o, d.charge_special_name);
		}
	}
}
