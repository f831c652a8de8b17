/*
 * Reads and writes a ConfEquipmentLotteryProbability record in a fixed order: presence flag, three
 * Int32 values, two special-weight arrays, then one more Int32. For null, Write emits a false byte
 * and stops, and Read mirrors this by returning null.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentLotteryProbabilitySerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentLotteryProbability)o);
		}
		
		public static ConfEquipmentLotteryProbability Read(BinaryReader o)
		{
			if(!o.ReadBoolean()) return null;
			ConfEquipmentLotteryProbability d = new ConfEquipmentLotteryProbability();
			d.base_weight = o.ReadInt32();
			d.id = o.ReadInt32();
			d.lottery_bag_id = o.ReadInt32();
			// The two arrays sit between integer fields, so Read and Write must call the array
			// serializer at the same point or the later integers are read from the wrong bytes.
			d.special_intervals = ArraySpecialWeightSerializer.Read(o);
			d.special_times = ArraySpecialWeightSerializer.Read(o);
			d.weight_delta = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentLotteryProbability d)
		{
			o.Write(d != null);
			if (d == null) return;
			o.Write(d.base_weight);
			o.Write(d.id);
			o.Write(d.lottery_bag_id);
			ArraySpecialWeightSerializer.Write(o, d.special_intervals);
			ArraySpecialWeightSerializer.Write(o, d.special_times);
			o.Write(d.weight_delta);
		}
	}
}
