/*
 * Reads and writes the skill level ratio constants. The record's only field is an array of floats
 * handled by ArraySingleSerializer.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFightPowerSkillLevelRatioConstSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFightPowerSkillLevelRatioConst)(o)));
        }
        /// <summary>
        /// A false flag returns null. Otherwise the ratio array is read straight after the flag and
        /// ends the record.
        /// </summary>
        public static ConfFightPowerSkillLevelRatioConst Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFightPowerSkillLevelRatioConst d = new ConfFightPowerSkillLevelRatioConst();
                d.level_ratios = ArraySingleSerializer.Read(o);
                return d;
            }
        }
        /// <summary>
        /// A null record writes only the false flag, so Read returns null without reading an array.
        /// </summary>
        public static void Write(BinaryWriter o, ConfFightPowerSkillLevelRatioConst d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            ArraySingleSerializer.Write(o, d.level_ratios);
        }
    }
}
