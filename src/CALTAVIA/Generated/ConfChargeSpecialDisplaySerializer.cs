/*
 * Serializes ConfChargeSpecialDisplay as a presence flag followed by its special_charges array,
 * leaving the array's layout to ArrayConfChargeSpecialDisplayItemSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfChargeSpecialDisplaySerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfChargeSpecialDisplay)o); }
		public static ConfChargeSpecialDisplay Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfChargeSpecialDisplay d = new ConfChargeSpecialDisplay();
			// The array serializer decides how a null or empty special_charges array is written,
			// and this reader accepts whatever that serializer returns.
			d.special_charges = ArrayConfChargeSpecialDisplayItemSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfChargeSpecialDisplay d)
		{
			o.Write(d != null);
			if (d == null) return;
			ArrayConfChargeSpecialDisplayItemSerializer.Write(o, d.special_charges);
		}
	}
}
