/*
 * Serializes ConfGemComposeEffect arrays as a presence bool, an Int32 count and then each element
 * via ConfGemComposeEffectSerializer, with Read undoing Write step by step. There is no LuaWrite
 * counterpart here.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfGemComposeEffectSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// The cast throws InvalidCastException if the object is not a ConfGemComposeEffect array;
        /// a null object passes the cast and is written as absent.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfGemComposeEffect[])o); }
        public static ConfGemComposeEffect[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfGemComposeEffect[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfGemComposeEffect[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfGemComposeEffectSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfGemComposeEffect[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfGemComposeEffectSerializer.Write(o,d[i]);
            }
        }
    }
}
