/*
 * Reads and writes one farm award entry: a presence flag and four 32-bit integers, drop_id,
 * max_rand_times, must_rand_times and rand_weight, in that order.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFarmArea_ConfFarmAwardSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFarmArea.ConfFarmAward)(o)));
        }
        /// <summary>
        /// A present award always takes 17 bytes: 1 for the flag plus 4 for each of the four
        /// integers. A null award takes only the single false byte.
        /// </summary>
        public static ConfFarmArea.ConfFarmAward Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFarmArea.ConfFarmAward d = new ConfFarmArea.ConfFarmAward();
                d.drop_id = o.ReadInt32();
                d.max_rand_times = o.ReadInt32();
                // No relation between the two roll counts is checked.
                d.must_rand_times = o.ReadInt32();
                d.rand_weight = o.ReadInt32();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfFarmArea.ConfFarmAward d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.drop_id);
            o.Write(d.max_rand_times);
            o.Write(d.must_rand_times);
            o.Write(d.rand_weight);
        }
    }
}
