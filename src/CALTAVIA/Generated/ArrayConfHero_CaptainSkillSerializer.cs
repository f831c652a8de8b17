/*
 * Converts ConfHero.CaptainSkill arrays to and from bytes as a flag for null, the element count,
 * then each skill via ConfHero_CaptainSkillSerializer, read back in the same order.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfHero_CaptainSkillSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfHero.CaptainSkill[])o); }
        public static ConfHero.CaptainSkill[] Read(System.IO.BinaryReader o) {
            // Without this flag, Read could not tell a null array from an empty one.
            if (!o.ReadBoolean()) return null;
            ConfHero.CaptainSkill[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfHero.CaptainSkill[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfHero_CaptainSkillSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfHero.CaptainSkill[] d) {
            o.Write(d != null);
            if (d == null) return;
            // Written as four bytes, so that the ReadInt32 in Read consumes exactly this field.
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHero_CaptainSkillSerializer.Write(o,d[i]);
            }
        }
    }
}
