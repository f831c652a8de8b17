/*
 * Serializes ConfHeroLotteryCost records: a presence flag, then fifteen fields in a fixed order.
 * They mix six integers, an int array, two strings, four cost arrays, a bonus array and a
 * LotteryCurrencyMode enum. Write emits them and Read consumes them in the identical sequence,
 * with nested values handled by their own serializers, so the two methods must change together.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroLotteryCostSerializer : IConfigSerializer
    {

        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfHeroLotteryCost)o);
        }

        public static ConfHeroLotteryCost Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroLotteryCost t = new ConfHeroLotteryCost();
            t.day_free_lottery_count = o.ReadInt32();
            t.free_lottery_elapse = ArrayInt32Serializer.Read(o);
            t.free_lottery_refresh_pot = StringSerializer.Read(o);
            t.id = o.ReadInt32();
            t.init_free_lottery_elapse = o.ReadInt32();
            t.lottery_cost_multiple_currency = ArrayConfCostSerializer.Read(o);
            t.lottery_cost_multiple_item = ArrayConfCostSerializer.Read(o);
            // The four cost arrays share one element type, so their order here and in Write is the
            // only thing keeping the multiple-draw and single-draw, currency and item costs apart.
            t.lottery_cost_once_currency = ArrayConfCostSerializer.Read(o);
            t.lottery_cost_once_item = ArrayConfCostSerializer.Read(o);
            t.lottery_reward = ArrayConfBonusSerializer.Read(o);
            t.lottery_sales_desc = StringSerializer.Read(o);
            t.multiple_lottery_count = o.ReadInt32();
            t.ten_lottery_limit_senior_count = o.ReadInt32();
            t.ten_lottery_limit_senior_quality = o.ReadInt32();
            // The enum travels as its Int32 value. The cast back accepts any number, so a value
            // outside LotteryCurrencyMode's declared members still loads without an exception.
            t.type = (LotteryCurrencyMode)o.ReadInt32();

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroLotteryCost d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.day_free_lottery_count);
            ArrayInt32Serializer.Write(o, d.free_lottery_elapse);
            StringSerializer.Write(o, d.free_lottery_refresh_pot);
            o.Write(d.id);
            o.Write(d.init_free_lottery_elapse);
            ArrayConfCostSerializer.Write(o, d.lottery_cost_multiple_currency);
            ArrayConfCostSerializer.Write(o, d.lottery_cost_multiple_item);
            ArrayConfCostSerializer.Write(o, d.lottery_cost_once_currency);
            ArrayConfCostSerializer.Write(o, d.lottery_cost_once_item);
            ArrayConfBonusSerializer.Write(o, d.lottery_reward);
            StringSerializer.Write(o, d.lottery_sales_desc);
            o.Write(d.multiple_lottery_count);
            o.Write(d.ten_lottery_limit_senior_count);
            o.Write(d.ten_lottery_limit_senior_quality);
            // The int cast selects the Int32 overload of Write, producing the 4 bytes that Read
            // expects.
            o.Write((int)d.type);
        }
    }
}
