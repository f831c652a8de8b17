/*
 * Writes and reads ConfGemRecommend.Recommend arrays, prefixing each with a bool for null and an
 * Int32 length and then handing every slot to ConfGemRecommend_RecommendSerializer.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfGemRecommend_RecommendSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfGemRecommend.Recommend[])o); }
        public static ConfGemRecommend.Recommend[] Read(System.IO.BinaryReader o) {
            // A false flag ends the read here with null and no count consumed, matching the early
            // return in Write.
            if (!o.ReadBoolean()) return null;
            ConfGemRecommend.Recommend[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfGemRecommend.Recommend[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfGemRecommend_RecommendSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfGemRecommend.Recommend[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            // The count goes out before any element so that Read can size the array in one
            // allocation.
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfGemRecommend_RecommendSerializer.Write(o,d[i]);
            }
        }
    }
}
