/*
 * Reads and writes a fake-charge record as a presence flag, two strings and a 32-bit server id.
 * The strings come first in both directions. The interface members cast the object and forward to
 * the static pair.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFakeChargeSerializer : IConfigSerializer {
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o) {
            Write(writer, ((ConfFakeCharge)(o)));
        }
        public static ConfFakeCharge Read(BinaryReader o) {
            ;
            if ((o.ReadBoolean() == false)) {
                return null;
            }
            else {
                ConfFakeCharge d = new ConfFakeCharge();
                // The order is ipportstr, then serverName, then serverid. Swapping any two of
                // these in Read alone would misread every later byte.
                d.ipportstr = StringSerializer.Read(o);
                d.serverName = StringSerializer.Read(o);
                d.serverid = o.ReadInt32();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfFakeCharge d) {
            ;
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            StringSerializer.Write(o, d.ipportstr);
            StringSerializer.Write(o, d.serverName);
            o.Write(d.serverid);
        }
    }
}
