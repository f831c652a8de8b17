/*
 * Reads and writes a skill AI record. After the presence flag come two 4-byte floats for the hp
 * limits, then four 4-byte ints for priority, skill id, the type enum and weight. A non-null
 * record therefore takes 25 bytes and a null one takes 1.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfSkillAISerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfSkillAI)o); }
        public static ConfSkillAI Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            else { 
                ConfSkillAI a = new ConfSkillAI();
                a.hp_lower_limit = o.ReadSingle();
                a.hp_upper_limit = o.ReadSingle();
                a.priority = o.ReadInt32();
                a.skill_id = o.ReadInt32();
                // SkillAIType is stored as its int value, and any int read back is accepted by the
                // cast.
                a.type = (SkillAIType)o.ReadInt32();
                a.weight = o.ReadInt32();
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfSkillAI d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.hp_lower_limit);
            o.Write(d.hp_upper_limit);
            o.Write(d.priority);
            o.Write(d.skill_id);
            o.Write((int)d.type);
            o.Write(d.weight);
        }
    }
}
