/*
 * Encodes ConfGfxEffect.Gfx arrays for a binary stream as a presence flag, a length and the
 * elements in order, with each element handled by ConfGfxEffect_GfxSerializer.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfGfxEffect_GfxSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// Lets code that holds only an IConfigSerializer write a Gfx array; any other object type
        /// fails at the cast.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfGfxEffect.Gfx[])o); }
        public static ConfGfxEffect.Gfx[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfGfxEffect.Gfx[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfGfxEffect.Gfx[len];
            // Slot i is filled from the i-th element record, so element order is kept across a
            // round trip.
            for(int i=0;i < len;++i) {
                rd[i] = ConfGfxEffect_GfxSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfGfxEffect.Gfx[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfGfxEffect_GfxSerializer.Write(o,d[i]);
            }
        }
    }
}
