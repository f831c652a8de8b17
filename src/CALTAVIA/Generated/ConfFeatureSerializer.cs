/*
 * Reads and writes a feature record: a presence flag, the cover_fashion boolean, an array of
 * feature bags, an integer id, then name and sex as strings.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFeatureSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFeature)(o)));
        }
        public static ConfFeature Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFeature d = new ConfFeature();
                // cover_fashion is one byte, written by BinaryWriter.Write(bool) and read back by
                // ReadBoolean.
                d.cover_fashion = o.ReadBoolean();
                d.features = ArrayFeatureBagSerializer.Read(o);
                d.id = o.ReadInt32();
                d.name = StringSerializer.Read(o);
                // sex is stored as a string, not an enum, so any text read back is kept as it is.
                d.sex = StringSerializer.Read(o);
                return d;
            }
        }
        /// <summary>
        /// Keeps Read's order: flag, boolean, array, id, name, sex.
        /// </summary>
        public static void Write(BinaryWriter o, ConfFeature d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.cover_fashion);
            ArrayFeatureBagSerializer.Write(o, d.features);
            o.Write(d.id);
            StringSerializer.Write(o, d.name);
            StringSerializer.Write(o, d.sex);
        }
    }
}
