/*
 * Writes and reads ConfHeroRelation.RelationAttr arrays as a bool marking presence, a four-byte
 * count and then one ConfHeroRelation_RelationAttrSerializer record per element. For a one-element
 * array, Write emits true, 1, then that element, and Read takes the same three steps back.
 * LuaWrite keeps the frame and uses the element LuaWrite.
 */
namespace CALTAVIA.Generated {
    public class ArrayConfHeroRelation_RelationAttrSerializer : IConfigSerializer {
        public static void LuaWrite(System.IO.BinaryWriter o,ConfHeroRelation.RelationAttr[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHeroRelation_RelationAttrSerializer.LuaWrite(o,d[i]);
            }
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) { return Read(reader); }
        /// <summary>
        /// The object is cast to RelationAttr[]; a wrong type throws InvalidCastException before
        /// anything is written.
        /// </summary>
        void IConfigSerializer.Write(System.IO.BinaryWriter writer,object o) { Write(writer,(ConfHeroRelation.RelationAttr[])o); }
        public static ConfHeroRelation.RelationAttr[] Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfHeroRelation.RelationAttr[] rd = null;
            // The count read here must be the one Write put out, or the loop reads the wrong
            // number of elements.
            int len = o.ReadInt32();
            rd = new ConfHeroRelation.RelationAttr[len];
            for(int i=0;i < len;++i) {
                rd[i] = ConfHeroRelation_RelationAttrSerializer.Read(o);
            }
            return rd;
        }
        public static void Write(System.IO.BinaryWriter o,ConfHeroRelation.RelationAttr[] d) {
            o.Write(d != null);
            if (d == null) return;
            int len = d.Length;
            o.Write(len);
            for (int i=0;i<len;++i) {
                ConfHeroRelation_RelationAttrSerializer.Write(o,d[i]);
            }
        }
    }
}
