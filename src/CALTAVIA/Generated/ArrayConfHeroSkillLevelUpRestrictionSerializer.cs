/*
 * Serializes ConfHeroSkillLevelUpRestriction arrays with one layout for both directions: a
 * presence byte, an Int32 length, then per-element records from
 * ConfHeroSkillLevelUpRestrictionSerializer in index order.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfHeroSkillLevelUpRestrictionSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// Forwards to the static Write after a cast, so a null object is accepted and written as a
        /// single false byte.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfHeroSkillLevelUpRestriction[])o); }
        public static ConfHeroSkillLevelUpRestriction[] Read(System.IO.BinaryReader o) {
            // Reading past the end of the stream throws EndOfStreamException from BinaryReader.
            if (!o.ReadBoolean()) return null;
            ConfHeroSkillLevelUpRestriction[] rd = null;
            int len = o.ReadInt32();
            rd = new ConfHeroSkillLevelUpRestriction[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfHeroSkillLevelUpRestrictionSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfHeroSkillLevelUpRestriction[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHeroSkillLevelUpRestrictionSerializer.Write(o,d[i]);
            }
        }
    }
}
