/*
 * Reads and writes a faction-war personal reward record in a binary stream. The stream holds a
 * presence flag, then the group type as a 32-bit integer, then the bonus array, then the title
 * string. The static Read and Write do the work, and the interface members only forward to them.
 * Read and Write must therefore list the fields in the same order.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFactionWarPersonalRewardSerializer : IConfigSerializer {
        /// <summary>
        /// Returns null, so callers get no field descriptions from this serializer.
        /// </summary>
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        /// <summary>
        /// An object of the wrong type throws InvalidCastException at the cast. A null object
        /// passes through, and Write records it as absent.
        /// </summary>
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFactionWarPersonalReward)(o)));
        }
        public static ConfFactionWarPersonalReward Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFactionWarPersonalReward d = new ConfFactionWarPersonalReward();
                // Any stored integer becomes a FactionWarGroupType, even one outside the declared
                // values, because nothing checks it.
                d.groupType = ((FactionWarGroupType)(o.ReadInt32()));
                d.personalBonuses = ArrayConfFactionWarPersonalBonusSerializer.Read(o);
                d.rewardTitle = StringSerializer.Read(o);
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfFactionWarPersonalReward d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(((int)(d.groupType)));
            ArrayConfFactionWarPersonalBonusSerializer.Write(o, d.personalBonuses);
            StringSerializer.Write(o, d.rewardTitle);
        }
    }
}
