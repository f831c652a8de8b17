/*
 * Converts a ConfEquipmentLotteryConst record to and from a binary stream. The layout is a
 * presence flag byte, four cost values, one bonus, then four 32-bit integers. The explicit
 * IConfigSerializer members forward to the static Read and Write. Those two must list the fields
 * in the same order, because the stream holds no field names.
 */
using System.IO;
namespace CALTAVIA.Generated
{
	public class ConfEquipmentLotteryConstSerializer : IConfigSerializer
	{
		public ConfigFieldInfo[] Fields { get { return null; } }
		object IConfigSerializer.Read(BinaryReader reader)
		{
			return Read(reader);
		}
		
		void IConfigSerializer.Write(BinaryWriter writer, object o)
		{
			Write(writer, (ConfEquipmentLotteryConst)o);
		}
		
		public static ConfEquipmentLotteryConst Read(BinaryReader o)
		{
			// A false flag marks a record that was written as null, and no further bytes belong to
			// it.
			if(!o.ReadBoolean()) return null;
			ConfEquipmentLotteryConst d = new ConfEquipmentLotteryConst();
			d.cost_once_currency = ConfCostSerializer.Read(o);
			d.cost_once_item = ConfCostSerializer.Read(o);
			d.cost_tenth_currency = ConfCostSerializer.Read(o);
			d.cost_tenth_item = ConfCostSerializer.Read(o);
			d.forScrunityBonus = ConfBonusSerializer.Read(o);
			// Each Int32 takes four little-endian bytes, so this tail adds 16 bytes after the
			// nested cost and bonus data.
			d.free_lottery_count = o.ReadInt32();
			d.free_lottery_elapse = o.ReadInt32();
			d.init_lottery_count = o.ReadInt32();
			d.mustHaveItemId = o.ReadInt32();
			return d;
		}
		
		public static void Write(BinaryWriter o, ConfEquipmentLotteryConst d)
		{
			o.Write(d != null);
			if (d == null) return;
			ConfCostSerializer.Write(o, d.cost_once_currency);
			ConfCostSerializer.Write(o, d.cost_once_item);
			ConfCostSerializer.Write(o, d.cost_tenth_currency);
			ConfCostSerializer.Write(o, d.cost_tenth_item);
			ConfBonusSerializer.Write(o, d.forScrunityBonus);
			o.Write(d.free_lottery_count);
			o.Write(d.free_lottery_elapse);
			o.Write(d.init_lottery_count);
			o.Write(d.mustHaveItemId);
		}
	}
}
