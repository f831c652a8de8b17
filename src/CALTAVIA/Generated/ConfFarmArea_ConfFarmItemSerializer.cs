/*
 * Reads and writes a farm item: a presence flag, then integer fields with a nested cost (read
 * through ConfCostSerializer) and an array of hero fragment entries placed between them. Because
 * the cost and the array sit in the middle of the stream, their encoded size decides where the
 * following integers begin.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFarmArea_ConfFarmItemSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFarmArea.ConfFarmItem)(o)));
        }
        public static ConfFarmArea.ConfFarmItem Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFarmArea.ConfFarmItem d = new ConfFarmArea.ConfFarmItem();
                d.awards_coef = o.ReadInt32();
                // The cost is read second, after awards_coef and before duration.
                d.cost = ConfCostSerializer.Read(o);
                d.duration = o.ReadInt32();
                d.hero_fragments_drop = o.ReadInt32();
                d.hero_star_fragments = ArrayConfFarmArea_ConfFarmHeroFragmentSerializer.Read(o);
                d.worm_count = o.ReadInt32();
                // worm_up_float is read as a plain Int32.
                d.worm_up_float = o.ReadInt32();
                return d;
            }
        }
        /// <summary>
        /// Mirrors Read field for field, and a null cost is passed to ConfCostSerializer as it is.
        /// </summary>
        public static void Write(BinaryWriter o, ConfFarmArea.ConfFarmItem d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.awards_coef);
            ConfCostSerializer.Write(o, d.cost);
            o.Write(d.duration);
            o.Write(d.hero_fragments_drop);
            ArrayConfFarmArea_ConfFarmHeroFragmentSerializer.Write(o, d.hero_star_fragments);
            o.Write(d.worm_count);
            o.Write(d.worm_up_float);
        }
    }
}
