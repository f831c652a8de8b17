/*
 * Reads and writes the farm constants record. The stream holds a presence flag, two bonus arrays,
 * seven 32-bit integers for timeouts, limits and minimum hero quality, an integer array, and
 * finally worm_period as a 64-bit integer.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFarmConstSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFarmConst)(o)));
        }
        public static ConfFarmConst Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFarmConst d = new ConfFarmConst();
                // debug_friend_awards and friend_debug_awards use the same serializer and are told
                // apart only by their position. Swapping their lines would silently exchange the
                // two values.
                d.debug_friend_awards = ArrayConfBonusSerializer.Read(o);
                d.friend_debug_awards = ArrayConfBonusSerializer.Read(o);
                // The timeout values are raw integers, and their unit is not fixed by this code.
                d.friends_detail_time_out = o.ReadInt32();
                d.friends_help_info_time_out = o.ReadInt32();
                d.friends_help_record_max_length = o.ReadInt32();
                d.friends_help_record_time_out = o.ReadInt32();
                d.friends_list_time_out = o.ReadInt32();
                d.max_area_count = o.ReadInt32();
                d.min_hero_quality = o.ReadInt32();
                d.vip_debug_times = ArrayInt32Serializer.Read(o);
                // worm_period is the only 64-bit field here. BinaryWriter.Write picks its overload
                // from the field's declared type, so the field must stay a long to match the 8
                // bytes that ReadInt64 consumes.
                d.worm_period = o.ReadInt64();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfFarmConst d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            ArrayConfBonusSerializer.Write(o, d.debug_friend_awards);
            ArrayConfBonusSerializer.Write(o, d.friend_debug_awards);
            o.Write(d.friends_detail_time_out);
            o.Write(d.friends_help_info_time_out);
            o.Write(d.friends_help_record_max_length);
            o.Write(d.friends_help_record_time_out);
            o.Write(d.friends_list_time_out);
            o.Write(d.max_area_count);
            o.Write(d.min_hero_quality);
            ArrayInt32Serializer.Write(o, d.vip_debug_times);
            o.Write(d.worm_period);
        }
    }
}
