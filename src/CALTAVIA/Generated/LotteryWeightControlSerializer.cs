/*
 * Converts a nullable LotteryWeightControl to and from a binary stream: a presence flag, then
 * lottery_count and lottery_weight as Int32s, with Read matching Write's order.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class LotteryWeightControlSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (LotteryWeightControl)o); }
        public static LotteryWeightControl Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            LotteryWeightControl v = new LotteryWeightControl();


            v.lottery_count = o.ReadInt32();

            v.lottery_weight = o.ReadInt32();



            return v;
        }

        public static void Write(BinaryWriter o, LotteryWeightControl d)
        {
            o.Write(d != null);

            if (d == null) return;

            o.Write(d.lottery_count);

            // A non-null record takes nine bytes: one flag byte and two four-byte integers.
            o.Write(d.lottery_weight);
        }
    }
}
