/*
 * Reads and writes a farm hero fragment entry as a presence flag, then hero_extra_fragments and
 * hero_min_star as 32-bit integers.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFarmArea_ConfFarmHeroFragmentSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFarmArea.ConfFarmHeroFragment)(o)));
        }
        /// <summary>
        /// A present entry reads exactly 9 bytes, 1 flag byte plus two 4-byte integers. Reading
        /// stops after the flag when the flag is false.
        /// </summary>
        public static ConfFarmArea.ConfFarmHeroFragment Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFarmArea.ConfFarmHeroFragment d = new ConfFarmArea.ConfFarmHeroFragment();
                d.hero_extra_fragments = o.ReadInt32();
                d.hero_min_star = o.ReadInt32();
                return d;
            }
        }
        /// <summary>
        /// Write must keep hero_extra_fragments before hero_min_star to match Read.
        /// </summary>
        public static void Write(BinaryWriter o, ConfFarmArea.ConfFarmHeroFragment d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.hero_extra_fragments);
            o.Write(d.hero_min_star);
        }
    }
}
