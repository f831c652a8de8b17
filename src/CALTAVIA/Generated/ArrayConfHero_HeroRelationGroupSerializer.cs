/*
 * Reads and writes ConfHero.HeroRelationGroup arrays, wrapping the per-element
 * ConfHero_HeroRelationGroupSerializer in a presence flag and an Int32 count. Write and Read are
 * exact mirrors, so any layout change must be made in both.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfHero_HeroRelationGroupSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfHero.HeroRelationGroup[])o); }
        public static ConfHero.HeroRelationGroup[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfHero.HeroRelationGroup[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfHero.HeroRelationGroup[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfHero_HeroRelationGroupSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfHero.HeroRelationGroup[] d) {
            // Writes true for a present array even when it has no elements, so an empty array
            // reads back as empty rather than null.
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHero_HeroRelationGroupSerializer.Write(o,d[i]);
            }
        }
    }
}
