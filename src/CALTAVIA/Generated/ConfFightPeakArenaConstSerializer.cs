/*
 * Reads and writes the peak-arena fight constants, whose type is qualified with Metadata. After
 * the presence flag come two animation action strings, then five 32-bit integers and five 32-bit
 * floats in mixed order, then a string array of team foot effects.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFightPeakArenaConstSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((Metadata.ConfFightPeakArenaConst)(o)));
        }
        public static Metadata.ConfFightPeakArenaConst Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                Metadata.ConfFightPeakArenaConst d = new Metadata.ConfFightPeakArenaConst();
                d.anim_action = StringSerializer.Read(o);
                d.anim_enter_action = StringSerializer.Read(o);
                d.anim_enter_id = o.ReadInt32();
                d.anim_id = o.ReadInt32();
                // Integer and float fields alternate in this stretch, so each field must use the
                // matching reader. An Int32 read where a Single was written gives a wrong value
                // without any error, because both are 4 bytes.
                d.clash_accelerate = o.ReadSingle();
                d.clash_time = o.ReadSingle();
                d.max_role_info_count = o.ReadInt32();
                d.max_team_count = o.ReadInt32();
                d.peakPVPFightDelayTime = o.ReadSingle();
                d.peakPVPFightStartTime = o.ReadSingle();
                d.per_team_heroes = o.ReadInt32();
                d.prepare_wait_time = o.ReadSingle();
                // team_foot_gfxs is the last field, and nothing follows it in this record.
                d.team_foot_gfxs = ArrayStringSerializer.Read(o);
                return d;
            }
        }
        /// <summary>
        /// Write selects the int or float overload from each field's declared type. This keeps the
        /// sizes in step with Read only while the types and the reader calls agree.
        /// </summary>
        public static void Write(BinaryWriter o, Metadata.ConfFightPeakArenaConst d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            StringSerializer.Write(o, d.anim_action);
            StringSerializer.Write(o, d.anim_enter_action);
            o.Write(d.anim_enter_id);
            o.Write(d.anim_id);
            o.Write(d.clash_accelerate);
            o.Write(d.clash_time);
            o.Write(d.max_role_info_count);
            o.Write(d.max_team_count);
            o.Write(d.peakPVPFightDelayTime);
            o.Write(d.peakPVPFightStartTime);
            o.Write(d.per_team_heroes);
            o.Write(d.prepare_wait_time);
            ArrayStringSerializer.Write(o, d.team_foot_gfxs);
        }
    }
}
