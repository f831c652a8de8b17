/*
 * Serializes ConfGiftGuaranteedBonuses.GuaranteedInfo arrays: Write emits a bool for presence, the
 * Int32 length and each element through ConfGiftGuaranteedBonuses_GuaranteedInfoSerializer, and
 * Read reverses those steps in the same order. For a three-element array, the stream holds true,
 * 3, then three element records.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfGiftGuaranteedBonuses_GuaranteedInfoSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfGiftGuaranteedBonuses.GuaranteedInfo[])o); }
        public static ConfGiftGuaranteedBonuses.GuaranteedInfo[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfGiftGuaranteedBonuses.GuaranteedInfo[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfGiftGuaranteedBonuses.GuaranteedInfo[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfGiftGuaranteedBonuses_GuaranteedInfoSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfGiftGuaranteedBonuses.GuaranteedInfo[] d) {
            o.Write(d != null);
            if (d == null) return;
            // The length is taken from the array itself, so the count written always matches the
            // number of elements the loop writes.
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfGiftGuaranteedBonuses_GuaranteedInfoSerializer.Write(o,d[i]);
            }
        }
    }
}
