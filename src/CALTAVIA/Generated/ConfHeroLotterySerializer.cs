/*
 * Reads and writes ConfHeroLottery records: a presence flag, base_weight, the fractions array via
 * ArrayLotteryFactionSerializer, three integers and three booleans. Read and Write follow the same
 * field order, which is the only link between bytes and fields.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroLotterySerializer : IConfigSerializer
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
            Write(writer, (ConfHeroLottery)o);
        }

        public static ConfHeroLottery Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroLottery t = new ConfHeroLottery();
            t.base_weight = o.ReadInt32();
            t.fractions = ArrayLotteryFactionSerializer.Read(o);
            t.hero_id = o.ReadInt32();
            t.id = o.ReadInt32();
            t.lottery_bag_id = o.ReadInt32();
            // Each bool takes one byte: Write emits 1 or 0, and ReadBoolean treats any nonzero
            // byte as true. Apart from the array, a present record takes 20 bytes (1 flag + 4 ints
            // × 4 + 3 bool bytes).
            t.show_in_cash_lottery = o.ReadBoolean();
            t.show_in_money_lottery = o.ReadBoolean();
            t.vibrate_in_lottery = o.ReadBoolean();

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroLottery d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.base_weight);
            ArrayLotteryFactionSerializer.Write(o, d.fractions);
            o.Write(d.hero_id);
            o.Write(d.id);
            o.Write(d.lottery_bag_id);
            o.Write(d.show_in_cash_lottery);
            o.Write(d.show_in_money_lottery);
            o.Write(d.vibrate_in_lottery);
        }
    }
}
