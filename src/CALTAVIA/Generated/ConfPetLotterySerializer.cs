/*
 * Serializes ConfPetLottery. After the presence flag come ten fields in name order: six Int32
 * values, three one-byte booleans, and the weightControls array, which is last.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetLotterySerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPetLottery)o);
		}
		public static ConfPetLottery Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPetLottery d = new ConfPetLottery();
			d.base_weight = o.ReadInt32();
			d.count = o.ReadInt32();
			// Booleans take one byte each. Counting the presence flag but not the array, a present
			// record holds 1 + 6 × 4 + 3 = 28 bytes before weightControls begins.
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
		public static void Write(BinaryWriter o, ConfPetLottery d)
		{
			o.Write(d != null);
			if(d == null)return;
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
