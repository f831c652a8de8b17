/*
 * Reads and writes a fight-power eidolon level parameter record: a presence flag, eidolon_id as a
 * 32-bit integer, then an integer array of fight power additions.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFightPowerEidolonLevelParamSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFightPowerEidolonLevelParam)(o)));
        }
        public static ConfFightPowerEidolonLevelParam Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFightPowerEidolonLevelParam d = new ConfFightPowerEidolonLevelParam();
                d.eidolon_id = o.ReadInt32();
                // The array is read right after the id and is the last field, so the record ends
                // where the array serializer stops.
                d.fight_power_adds = ArrayInt32Serializer.Read(o);
                return d;
            }
        }
        /// <summary>
        /// Writes the id before the array, matching Read.
        /// </summary>
        public static void Write(BinaryWriter o, ConfFightPowerEidolonLevelParam d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.eidolon_id);
            ArrayInt32Serializer.Write(o, d.fight_power_adds);
        }
    }
}
