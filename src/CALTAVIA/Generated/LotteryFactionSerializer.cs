/*
 * Converts a nullable LotteryFaction to and from a binary stream: a presence flag, then its
 * weightControls array through ArrayLotteryWeightControlSerializer. Read and Write follow the same
 * order.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class LotteryFactionSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader) ;}

        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (LotteryFaction)o); }
        public static LotteryFaction Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            // A new instance is created only when the flag is true; otherwise null is returned
            // with nothing further read.
            LotteryFaction v = new LotteryFaction();


            v.weightControls = ArrayLotteryWeightControlSerializer.Read(o);



            return v;
        }

        public static void Write(BinaryWriter o, LotteryFaction d)
        {
            o.Write(d != null);

            if (d == null) return;

            ArrayLotteryWeightControlSerializer.Write(o, d.weightControls);
        }
    }
}
