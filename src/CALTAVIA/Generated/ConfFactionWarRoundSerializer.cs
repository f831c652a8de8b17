/*
 * Reads and writes a faction-war round record as a presence flag followed by six fields in a fixed
 * order. Three of those fields are days of the week stored as 32-bit integers. Nothing in the
 * stream names the fields, so Write and Read must list them in the same order.
 */
namespace CALTAVIA.Generated {
    using System;
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFactionWarRoundSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFactionWarRound)(o)));
        }
        public static ConfFactionWarRound Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFactionWarRound d = new ConfFactionWarRound();
                // Day values use System.DayOfWeek numbering, so a stored 0 reads back as Sunday
                // and 6 as Saturday. Integers outside that range pass through without a check.
                d.applyDay = ((System.DayOfWeek)(o.ReadInt32()));
                d.id = o.ReadInt32();
                d.isForCrossServer = o.ReadBoolean();
                d.warBeginDay = ((System.DayOfWeek)(o.ReadInt32()));
                d.warBeginDayDesc = StringSerializer.Read(o);
                d.warEndDay = ((System.DayOfWeek)(o.ReadInt32()));
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfFactionWarRound d) {
            ;
            // The flag is written even for null, so that Read can tell an absent record from a
            // present one.
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(((int)(d.applyDay)));
            o.Write(d.id);
            o.Write(d.isForCrossServer);
            o.Write(((int)(d.warBeginDay)));
            StringSerializer.Write(o, d.warBeginDayDesc);
            o.Write(((int)(d.warEndDay)));
        }
    }
}
