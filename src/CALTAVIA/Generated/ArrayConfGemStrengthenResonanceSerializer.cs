/*
 * Round-trips ConfGemStrengthenResonance arrays through BinaryWriter and BinaryReader. Both
 * directions share one layout, a presence flag, then an Int32 count, then the elements via
 * ConfGemStrengthenResonanceSerializer, so an empty array comes back empty and a null array comes
 * back null.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfGemStrengthenResonanceSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfGemStrengthenResonance[])o); }
        public static ConfGemStrengthenResonance[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfGemStrengthenResonance[] rd = null;
            // ReadInt32 takes four little-endian bytes; if the input runs out, it throws
            // EndOfStreamException rather than returning a partial array.
            int len = o.ReadInt32();
            rd = new ConfGemStrengthenResonance[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfGemStrengthenResonanceSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfGemStrengthenResonance[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfGemStrengthenResonanceSerializer.Write(o,d[i]);
            }
        }
    }
}
