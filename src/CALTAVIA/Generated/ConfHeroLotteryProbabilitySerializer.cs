/*
 * Converts ConfHeroLotteryProbability records to and from binary: a presence flag, base_weight,
 * id, lottery_bag_id, the lottery_type enum as an Int32, quality, two special-weight arrays and
 * weight_delta. With six 4-byte scalars, the fixed part of a present record is 25 bytes (1 + 6 ×
 * 4), and the two arrays add whatever their serializer writes.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroLotteryProbabilitySerializer : IConfigSerializer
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
            Write(writer, (ConfHeroLotteryProbability)o);
        }

        public static ConfHeroLotteryProbability Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroLotteryProbability t = new ConfHeroLotteryProbability();
            t.base_weight = o.ReadInt32();
            t.id = o.ReadInt32();
            t.lottery_bag_id = o.ReadInt32();
            t.lottery_type = (LotteryCurrencyMode)o.ReadInt32();
            t.quality = o.ReadInt32();
            // special_intervals precedes special_times in both methods. Because both use the same
            // serializer, changing the order on one side only would exchange the lists without any
            // error.
            t.special_intervals = ArraySpecialWeightSerializer.Read(o);
            t.special_times = ArraySpecialWeightSerializer.Read(o);
            t.weight_delta = o.ReadInt32();

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroLotteryProbability d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.base_weight);
            o.Write(d.id);
            o.Write(d.lottery_bag_id);
            o.Write((int)d.lottery_type);
            o.Write(d.quality);
            ArraySpecialWeightSerializer.Write(o, d.special_intervals);
            ArraySpecialWeightSerializer.Write(o, d.special_times);
            o.Write(d.weight_delta);
        }
    }
}
