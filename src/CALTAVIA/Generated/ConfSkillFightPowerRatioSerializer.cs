/*
 * Stores a skill id with a float ratio: a flag byte, a 4-byte int id and a 4-byte float ratio. A
 * non-null record is 9 bytes, and a null one is just the false flag byte.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfSkillFightPowerRatioSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfSkillFightPowerRatio)o); }
        public static ConfSkillFightPowerRatio Read(BinaryReader o)
        {
            // Reading the id first matches the order in Write, and reversing it would put the
            // float's bits into the id.
            if (!o.ReadBoolean()) return null;
            else { 
                ConfSkillFightPowerRatio a = new ConfSkillFightPowerRatio();
                a.id = o.ReadInt32();
                a.ratio = o.ReadSingle();
                return a;
            }
        }
        public static void Write(BinaryWriter o, ConfSkillFightPowerRatio d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            o.Write(d.ratio);
        }
    }
}
