/*
 * Converts a ConfChargePromotionConst record to and from a binary stream as a presence flag
 * followed by its three fields in one fixed order, which Read and Write must keep identical. A
 * null record costs one false byte, and a present one costs 1 + 4 + 4 + 8 = 17 bytes.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfChargePromotionConstSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfChargePromotionConst)o); }
		public static ConfChargePromotionConst Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfChargePromotionConst d = new ConfChargePromotionConst();
			d.average_charge_day = o.ReadInt32();
			d.charge_promotion_target = o.ReadInt32();
			// duration is the only 64-bit field here; if it were written as a 32-bit value on one
			// side only, that side would be four bytes off from the other.
			d.duration = o.ReadInt64();
			return d;
		}
		public static void Write(BinaryWriter o, ConfChargePromotionConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.average_charge_day);
			o.Write(d.charge_promotion_target);
			o.Write(d.duration);
		}
	}
}
