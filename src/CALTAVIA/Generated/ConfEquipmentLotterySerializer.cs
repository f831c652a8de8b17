/*
 * Serializes a ConfEquipmentLottery entry as a presence flag followed by its fields in a fixed
 * order, with the weight-control array last. Generic callers go through the IConfigSerializer
 * members, which forward to the static pair.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentLotterySerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentLottery)o);
		}
		
		public static ConfEquipmentLottery Read(BinaryReader o)
		{
			// For a non-null record, the flag plus six Int32 and three Boolean fields take 1 + 24
			// + 3 = 28 bytes before the array data. ReadBoolean treats any nonzero byte as true.
			if(!o.ReadBoolean()) return null;
			ConfEquipmentLottery d = new ConfEquipmentLottery();
			d.base_weight = o.ReadInt32();
			d.count = o.ReadInt32();
			d.hasSpecialAnim = o.ReadBoolean();
			d.id = o.ReadInt32();
			d.itemId = o.ReadInt32();
			d.lottery_bag_id = o.ReadInt32();
			d.shouldPreShow = o.ReadBoolean();
			d.showWeight = o.ReadInt32();
			d.vibrate_in_lottery = o.ReadBoolean();
			d.weightControls = ArrayLotteryWeightControlSerializer.Read(o);
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentLottery d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.base_weight);
			o.Write(d.count);
			o.Write(d.hasSpecialAnim);
			o.Write(d.id);
			o.Write(d.itemId);
			o.Write(d.lottery_bag_id);
			o.Write(d.shouldPreShow);
			o.Write(d.showWeight);
			o.Write(d.vibrate_in_lottery);
			ArrayLotteryWeightControlSerializer.Write(o, d.weightControls);
		}
	}
}
