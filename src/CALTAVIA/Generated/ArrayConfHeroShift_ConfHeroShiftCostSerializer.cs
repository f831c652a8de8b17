/*
 * Round-trips ConfHeroShift.ConfHeroShiftCost arrays as a presence flag, an Int32 length, then
 * each element through ConfHeroShift_ConfHeroShiftCostSerializer, with Read consuming these in the
 * order Write produced them.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfHeroShift_ConfHeroShiftCostSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfHeroShift.ConfHeroShiftCost[])o); }
        public static ConfHeroShift.ConfHeroShiftCost[] Read(System.IO.BinaryReader o) {
            // Null and empty arrays stay distinct: null reads as a false flag, and empty reads as
            // a true flag with a count of 0.
            if (!o.ReadBoolean()) return null;
            ConfHeroShift.ConfHeroShiftCost[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfHeroShift.ConfHeroShiftCost[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfHeroShift_ConfHeroShiftCostSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfHeroShift.ConfHeroShiftCost[] d) {
            o.Write(d != null);
            if (d == null) return;
            // A three-element array writes 3 here, then three element records.
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHeroShift_ConfHeroShiftCostSerializer.Write(o,d[i]);
            }
        }
    }
}
