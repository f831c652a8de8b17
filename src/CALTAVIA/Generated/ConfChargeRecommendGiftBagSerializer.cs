/*
 * Serializes ConfChargeRecommendGiftBag by writing a presence flag and then passing its only
 * field, bagIDs, to ArrayInt32Serializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfChargeRecommendGiftBagSerializer:IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
		void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfChargeRecommendGiftBag)o); }
		public static ConfChargeRecommendGiftBag Read(BinaryReader o)
		{
			if (!o.ReadBoolean()) return null;
			ConfChargeRecommendGiftBag d = new ConfChargeRecommendGiftBag();
			d.bagIDs = ArrayInt32Serializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfChargeRecommendGiftBag d)
		{
			o.Write(d != null);
			// Returning here limits a null record to the single false byte that Read's early
			// return expects.
			if (d == null) return;
			ArrayInt32Serializer.Write(o, d.bagIDs);
		}
	}
}
