/*
 * Frames ConfHeroPotentialAttributePack arrays for binary streams. Write and Read form a matched
 * pair (presence bool, Int32 count, then the elements via
 * ConfHeroPotentialAttributePackSerializer), so the bytes from Write can be fed back to Read.
 * LuaWrite produces the same outer frame but calls the element LuaWrite.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfHeroPotentialAttributePackSerializer : IConfigSerializer {
        /// <summary>
        /// Uses the same null flag and count as Write; what follows for each element is whatever
        /// the element serializer's LuaWrite emits.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o,ConfHeroPotentialAttributePack[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHeroPotentialAttributePackSerializer.LuaWrite(o,d[i]);
            }
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfHeroPotentialAttributePack[])o); }
        public static ConfHeroPotentialAttributePack[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfHeroPotentialAttributePack[] rd = null;
            int len = o.ReadInt32();
            // The loop below overwrites every slot, so no default element survives a successful
            // read.
            rd = new ConfHeroPotentialAttributePack[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfHeroPotentialAttributePackSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfHeroPotentialAttributePack[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHeroPotentialAttributePackSerializer.Write(o,d[i]);
            }
        }
    }
}
