/*
 * Writes one FAQ entry for the Lua side: a presence flag, then the answer string before the
 * question string.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFaqItemSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFaqItem d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            StringSerializer.LuaWrite(o, d.answer);
            StringSerializer.LuaWrite(o, d.question);
        }
    }
}
