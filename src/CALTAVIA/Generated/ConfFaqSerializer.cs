/*
 * Writes the FAQ root for the Lua side: a presence flag, the enabled boolean, then the array of
 * groups.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFaqSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFaq d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.enabled);
            ArrayConfFaqItemGroupSerializer.LuaWrite(o, d.groups);
        }
    }
}
