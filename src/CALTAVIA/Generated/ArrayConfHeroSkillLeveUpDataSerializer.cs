/*
 * Frames arrays of ConfHeroSkillLeveUpData for a binary stream as a presence bool and an Int32
 * count followed by the elements, each handled by ConfHeroSkillLeveUpDataSerializer.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfHeroSkillLeveUpDataSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfHeroSkillLeveUpData[])o); }
        public static ConfHeroSkillLeveUpData[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfHeroSkillLeveUpData[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfHeroSkillLeveUpData[len];
            // Elements are read back in the order they were written; any element record that reads
            // more or fewer bytes than it wrote shifts every later one.
            for(int i=0;i < len;++i) {
                rd[i] = ConfHeroSkillLeveUpDataSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfHeroSkillLeveUpData[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHeroSkillLeveUpDataSerializer.Write(o,d[i]);
            }
        }
    }
}
