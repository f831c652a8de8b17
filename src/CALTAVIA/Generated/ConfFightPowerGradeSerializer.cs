/*
 * Reads and writes the fight power grade record. Its only field, after the presence flag, is the
 * grades array, handled by ArrayConfFightPowerGrade_GradeSerializer.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFightPowerGradeSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFightPowerGrade)(o)));
        }
        /// <summary>
        /// Returns null when the leading flag is false. Otherwise the grades array is read
        /// immediately after the flag.
        /// </summary>
        public static ConfFightPowerGrade Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFightPowerGrade d = new ConfFightPowerGrade();
                d.grades = ArrayConfFightPowerGrade_GradeSerializer.Read(o);
                return d;
            }
        }
        /// <summary>
        /// A null record becomes one false byte, and the array is skipped.
        /// </summary>
        public static void Write(BinaryWriter o, ConfFightPowerGrade d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            ArrayConfFightPowerGrade_GradeSerializer.Write(o, d.grades);
        }
    }
}
