/*
 * Reads and writes a ConfChargePromotion record as a presence flag, then id, then the promotions
 * array through ArrayConfChargePromotion_PromotionSerializer, then total_charge.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfChargePromotionSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfChargePromotion)o); }
		public static ConfChargePromotion Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfChargePromotion d = new ConfChargePromotion();
			d.id = o.ReadInt32();
			// The nested array serializer must consume exactly the bytes its Write produced, or
			// total_charge is read from the wrong offset.
			d.promotions = ArrayConfChargePromotion_PromotionSerializer.Read(o);
			d.total_charge = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfChargePromotion d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.id);
			ArrayConfChargePromotion_PromotionSerializer.Write(o, d.promotions);
			o.Write(d.total_charge);
		}
	}
}
