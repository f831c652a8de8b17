/*
 * Reads and writes a fight-power skill level parameter: a presence flag, attr_coef as a 64-bit
 * double, an integer array of fight power additions, then the skill slot index.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFightPowerSkillLevelParamSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFightPowerSkillLevelParam)(o)));
        }
        public static ConfFightPowerSkillLevelParam Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFightPowerSkillLevelParam d = new ConfFightPowerSkillLevelParam();
                // attr_coef is the only double among these records and takes 8 bytes through
                // ReadDouble. Write sends it through the double overload because of the field's
                // declared type.
                d.attr_coef = o.ReadDouble();
                d.fight_power_adds = ArrayInt32Serializer.Read(o);
                // The slot index is read as it is, with no bounds check.
                d.skill_slot_index = o.ReadInt32();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfFightPowerSkillLevelParam d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.attr_coef);
            ArrayInt32Serializer.Write(o, d.fight_power_adds);
            o.Write(d.skill_slot_index);
        }
    }
}
