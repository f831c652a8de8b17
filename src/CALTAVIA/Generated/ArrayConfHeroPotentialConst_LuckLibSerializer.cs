/*
 * Handles the binary framing for arrays of ConfHeroPotentialConst.LuckLib, with
 * ConfHeroPotentialConst_LuckLibSerializer encoding every element. Write, Read and LuaWrite share
 * the layout of one presence byte, an Int32 length and then the element records, and Read rebuilds
 * exactly what Write produced.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfHeroPotentialConst_LuckLibSerializer : IConfigSerializer {
        /// <summary>
        /// Differs from Write only in calling the element LuaWrite for each slot.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o,ConfHeroPotentialConst.LuckLib[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHeroPotentialConst_LuckLibSerializer.LuaWrite(o,d[i]);
            }
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfHeroPotentialConst.LuckLib[])o); }
        public static ConfHeroPotentialConst.LuckLib[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfHeroPotentialConst.LuckLib[] rd = null;
            int len = o.ReadInt32();
            // A stored length of 2 gives a two-slot array, then two element reads; a length of 0
            // gives an empty array with no element reads.
            rd = new ConfHeroPotentialConst.LuckLib[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfHeroPotentialConst_LuckLibSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfHeroPotentialConst.LuckLib[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHeroPotentialConst_LuckLibSerializer.Write(o,d[i]);
            }
        }
    }
}
