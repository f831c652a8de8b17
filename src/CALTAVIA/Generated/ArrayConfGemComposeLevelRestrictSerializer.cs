/*
 * Moves ConfGemComposeLevelRestrict arrays through a binary stream with a fixed frame of flag,
 * count and elements. The element bytes come entirely from ConfGemComposeLevelRestrictSerializer,
 * so a change in that format changes this one too.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfGemComposeLevelRestrictSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfGemComposeLevelRestrict[])o); }
        public static ConfGemComposeLevelRestrict[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfGemComposeLevelRestrict[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfGemComposeLevelRestrict[len];
            // Elements are read strictly in stored order, and each element read must consume
            // exactly what its Write produced, or every later element is misaligned.
            for(int i=0;i < len;++i) {
                rd[i] = ConfGemComposeLevelRestrictSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfGemComposeLevelRestrict[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfGemComposeLevelRestrictSerializer.Write(o,d[i]);
            }
        }
    }
}
