/*
 * Reads and writes the festival reward ratio record. Its only field, after the usual presence
 * flag, is an array of floats handled by ArraySingleSerializer.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFestivalRewardRatioSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFestivalRewardRatio)(o)));
        }
        /// <summary>
        /// A false flag yields null without touching the array. A true flag hands the rest of the
        /// record to the array reader.
        /// </summary>
        public static ConfFestivalRewardRatio Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFestivalRewardRatio d = new ConfFestivalRewardRatio();
                d.festivalRewardRatio = ArraySingleSerializer.Read(o);
                return d;
            }
        }
        /// <summary>
        /// A null record costs one byte.
        /// </summary>
        public static void Write(BinaryWriter o, ConfFestivalRewardRatio d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            ArraySingleSerializer.Write(o, d.festivalRewardRatio);
        }
    }
}
