/*
 * Reads and writes ConfGrowAdviceSystem arrays as a flag, a count and a sequence of elements, with
 * each element's bytes produced and consumed by ConfGrowAdviceSystemSerializer.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfGrowAdviceSystemSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfGrowAdviceSystem[])o); }
        public static ConfGrowAdviceSystem[] Read(System.IO.BinaryReader o) {
            // Reading one byte first tells null apart from a present array; Write emits this byte
            // in both cases.
            if (!o.ReadBoolean()) return null;
            ConfGrowAdviceSystem[] rd = null;
            int len = o.ReadInt32();
            // The array is sized from the stored count before any element is read.
            rd = new ConfGrowAdviceSystem[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfGrowAdviceSystemSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfGrowAdviceSystem[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfGrowAdviceSystemSerializer.Write(o,d[i]);
            }
        }
    }
}
