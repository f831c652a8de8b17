/*
 * Reads and writes one fight power grade: a presence flag, a color through FFColorSerializer, and
 * a 64-bit value.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFightPowerGrade_GradeSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFightPowerGrade.Grade)(o)));
        }
        public static ConfFightPowerGrade.Grade Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFightPowerGrade.Grade d = new ConfFightPowerGrade.Grade();
                d.color = FFColorSerializer.Read(o);
                // value uses ReadInt64, which reads 8 bytes, so the matching Write must receive a
                // long. If the field were an int, Write would emit only 4 bytes.
                d.value = o.ReadInt64();
                return d;
            }
        }
        /// <summary>
        /// The color comes first and the value second, as Read expects.
        /// </summary>
        public static void Write(BinaryWriter o, ConfFightPowerGrade.Grade d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            FFColorSerializer.Write(o, d.color);
            o.Write(d.value);
        }
    }
}
