/*
 * Serializes ConfPetLotteryConst. After the presence flag come four ConfCost values, two ConfBonus
 * values and four Int32 counters, laid out in name order. Costs and bonuses take their encoding
 * from ConfCostSerializer and ConfBonusSerializer, so their byte length is not fixed here.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetLotteryConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; }}
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfPetLotteryConst)o);
		}
		public static ConfPetLotteryConst Read(BinaryReader o)
		{
			if(!o.ReadBoolean())return null;
			ConfPetLotteryConst d = new ConfPetLotteryConst();
			// Four costs are read in a row with the same serializer. Their position is the only
			// thing that tells once from tenth and currency from item.
			d.cost_once_currency = ConfCostSerializer.Read(o);
			d.cost_once_item = ConfCostSerializer.Read(o);
			d.cost_tenth_currency = ConfCostSerializer.Read(o);
			d.cost_tenth_item = ConfCostSerializer.Read(o);
			d.forScrunityBonus = ConfBonusSerializer.Read(o);
			// The four Int32 fields sit between the two bonuses, so Read must finish
			// forScrunityBonus before it reads free_lottery_count.
			d.free_lottery_count = o.ReadInt32();
			d.free_lottery_elapse = o.ReadInt32();
			d.init_lottery_count = o.ReadInt32();
			d.lottery_ticket_id = o.ReadInt32();
			d.tenth_return_bonus = ConfBonusSerializer.Read(o);
			return d;
		}
		public static void Write(BinaryWriter o, ConfPetLotteryConst d)
		{
			o.Write(d != null);
			if(d == null)return;
			ConfCostSerializer.Write(o, d.cost_once_currency);
			ConfCostSerializer.Write(o, d.cost_once_item);
			ConfCostSerializer.Write(o, d.cost_tenth_currency);
			ConfCostSerializer.Write(o, d.cost_tenth_item);
			ConfBonusSerializer.Write(o, d.forScrunityBonus);
			o.Write(d.free_lottery_count);
			o.Write(d.free_lottery_elapse);
			o.Write(d.init_lottery_count);
			o.Write(d.lottery_ticket_id);
			ConfBonusSerializer.Write(o, d.tenth_return_bonus);
		}
	}
}
