/*
 * Serializes the skill constants record: a presence flag, then the bone mapping array, three
 * effect strings and the inherited attribute array. Read consumes these in the same order Write
 * produced them. How lengths and nulls inside the arrays and strings are encoded is left to their
 * own serializers, so this class only contributes the flag and the order.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfSkillConstSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfSkillConst)o); }
        public static ConfSkillConst Read(BinaryReader o)
        {
            // A false flag returns null without reading further, so a null record takes exactly
            // one byte.
            if (!o.ReadBoolean()) return null;
            else { 
                ConfSkillConst a = new ConfSkillConst();
                a.bone_mappings = ArrayBoneMappingSerializer.Read(o);
                a.fire_dissolve_dead_effect = StringSerializer.Read(o);
                a.poison_dissove_dead_effect = StringSerializer.Read(o);
                // This array sits between the second and third strings, and Write keeps it at that
                // same position.
                a.summon_monster_inherit_attributes = ArrayRealAttributeTypeSerializer.Read(o);
                a.thunder_dissove_dead_effect = StringSerializer.Read(o);
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfSkillConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayBoneMappingSerializer.Write(o, d.bone_mappings);
            StringSerializer.Write(o, d.fire_dissolve_dead_effect);
            StringSerializer.Write(o, d.poison_dissove_dead_effect);
            ArrayRealAttributeTypeSerializer.Write(o, d.summon_monster_inherit_attributes);
            StringSerializer.Write(o, d.thunder_dissove_dead_effect);
        }
    }
}
