/*
 * Reads and writes the moogle model nested in a farm area. The stream holds a presence flag, then
 * five strings (model_path and the explore, needhelp, rewards and thanks entries), then three
 * 32-bit floats: physicsHeight, physicsRadius and scale_in_ui.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFarmArea_ConfMoogleModelSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFarmArea.ConfMoogleModel)(o)));
        }
        public static ConfFarmArea.ConfMoogleModel Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFarmArea.ConfMoogleModel d = new ConfFarmArea.ConfMoogleModel();
                d.model_path = StringSerializer.Read(o);
                d.moogle_explore = StringSerializer.Read(o);
                d.moogle_needhelp = StringSerializer.Read(o);
                d.moogle_rewards = StringSerializer.Read(o);
                d.moogle_thanks = StringSerializer.Read(o);
                // The three floats are ReadSingle values of 4 bytes each, so a present model ends
                // with 12 bytes after its strings. No range is enforced, so zero or negative sizes
                // read back unchanged.
                d.physicsHeight = o.ReadSingle();
                d.physicsRadius = o.ReadSingle();
                d.scale_in_ui = o.ReadSingle();
                return d;
            }
        }
        /// <summary>
        /// The strings come before the floats here, just as in Read.
        /// </summary>
        public static void Write(BinaryWriter o, ConfFarmArea.ConfMoogleModel d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            StringSerializer.Write(o, d.model_path);
            StringSerializer.Write(o, d.moogle_explore);
            StringSerializer.Write(o, d.moogle_needhelp);
            StringSerializer.Write(o, d.moogle_rewards);
            StringSerializer.Write(o, d.moogle_thanks);
            o.Write(d.physicsHeight);
            o.Write(d.physicsRadius);
            o.Write(d.scale_in_ui);
        }
    }
}
