/*
 * Reads and writes ConfGemAttribute arrays in one binary frame: a presence flag, an element count,
 * then each element through ConfGemAttributeSerializer in index order. For two elements, Write
 * emits true, the Int32 2, then two element records, and Read walks the same steps back. LuaWrite
 * frames the array the same way and differs only in calling the element LuaWrite.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfGemAttributeSerializer : IConfigSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o,ConfGemAttribute[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfGemAttributeSerializer.LuaWrite(o,d[i]);
            }
        }
        /// <summary>
        /// Returns null for every instance; this serializer supplies no ConfigFieldInfo entries.
        /// </summary>
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfGemAttribute[])o); }
        public static ConfGemAttribute[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfGemAttribute[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfGemAttribute[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfGemAttributeSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfGemAttribute[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfGemAttributeSerializer.Write(o,d[i]);
            }
        }
    }
}
