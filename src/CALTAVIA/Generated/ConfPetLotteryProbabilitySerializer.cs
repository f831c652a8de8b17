/*
 * Serializes ConfPetLotteryProbability as a presence flag, three Int32 fields, two special-weight
 * arrays, and a final Int32 weight_delta.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetLotteryProbabilitySerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPetLotteryProbability)o);
		}
		public static ConfPetLotteryProbability Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPetLotteryProbability d = new ConfPetLotteryProbability();
			d.base_weight = o.ReadInt32();
			d.id = o.ReadInt32();
			d.lottery_bag_id = o.ReadInt32();
			// special_intervals and special_times share ArraySpecialWeightSerializer. Swapping
			// their order would still parse without error, but it would exchange the two lists.
			d.special_intervals = ArraySpecialWeightSerializer.Read(o);
			d.special_times = ArraySpecialWeightSerializer.Read(o);
			d.weight_delta = o.ReadInt32();
			return d;
		}
		public static void Write(BinaryWriter o, ConfPetLotteryProbability d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.base_weight);
			o.Write(d.id);
			o.Write(d.lottery_bag_id);
			ArraySpecialWeightSerializer.Write(o, d.special_intervals);
			ArraySpecialWeightSerializer.Write(o, d.special_times);
			o.Write(d.weight_delta);
		}
	}
}
