/*
 * Converts ConfHeroPotentialConst.LotteryCost arrays to and from bytes, passing each element to
 * ConfHeroPotentialConst_LotteryCostSerializer. Both Write and LuaWrite emit a presence bool and
 * an Int32 count before the elements. Read expects the Write layout and returns null, an empty
 * array or a filled one, according to the flag and the count.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfHeroPotentialConst_LotteryCostSerializer : IConfigSerializer {
        /// <summary>
        /// A null input writes only a false byte; otherwise the count comes before the element
        /// LuaWrite records.
        /// </summary>
        public static void LuaWrite(System.IO.BinaryWriter o,ConfHeroPotentialConst.LotteryCost[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHeroPotentialConst_LotteryCostSerializer.LuaWrite(o,d[i]);
            }
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfHeroPotentialConst.LotteryCost[])o); }
        public static ConfHeroPotentialConst.LotteryCost[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfHeroPotentialConst.LotteryCost[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfHeroPotentialConst.LotteryCost[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfHeroPotentialConst_LotteryCostSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfHeroPotentialConst.LotteryCost[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                // Elements go out in index order, which is the order in which Read places them
                // back.
                ConfHeroPotentialConst_LotteryCostSerializer.Write(o,d[i]);
            }
        }
    }
}
