/*
 * Converts arrays of ConfFunctionMaskConst.StageWormHole to and from a binary stream, leaving each
 * element to ConfFunctionMaskConst_StageWormHoleSerializer. Every array is framed as a presence
 * bool, an Int32 count, then the elements in index order. Read consumes exactly that frame, so
 * Write and Read must change together. LuaWrite keeps the same frame but calls the element
 * LuaWrite.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfFunctionMaskConst_StageWormHoleSerializer : IConfigSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o,ConfFunctionMaskConst.StageWormHole[] d) {
            // A null array becomes one false byte and nothing else, which Read turns back into
            // null rather than an empty array.
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfFunctionMaskConst_StageWormHoleSerializer.LuaWrite(o,d[i]);
            }
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfFunctionMaskConst.StageWormHole[])o); }
        public static ConfFunctionMaskConst.StageWormHole[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfFunctionMaskConst.StageWormHole[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfFunctionMaskConst.StageWormHole[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfFunctionMaskConst_StageWormHoleSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfFunctionMaskConst.StageWormHole[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfFunctionMaskConst_StageWormHoleSerializer.Write(o,d[i]);
            }
        }
    }
}
