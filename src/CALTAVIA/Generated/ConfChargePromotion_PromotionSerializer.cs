/*
 * Serializes a ConfChargePromotion.Promotion entry as a presence flag followed by charge_id and
 * weight, both 32-bit ints, so a present entry takes 1 + 4 + 4 = 9 bytes and a null one takes 1
 * byte.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfChargePromotion_PromotionSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfChargePromotion.Promotion)o); }
		public static ConfChargePromotion.Promotion Read(BinaryReader o)
		{
			// A false flag means Write was given null, and no further bytes belong to this entry.
			if (!o.ReadBoolean()) return null;
			ConfChargePromotion.Promotion d = new ConfChargePromotion.Promotion();
			d.charge_id = o.ReadInt32();
			d.weight = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfChargePromotion.Promotion d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.charge_id);
			o.Write(d.weight);
		}
	}
}
