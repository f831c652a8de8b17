/*
 * Writes an FAQ group for the Lua side as a presence flag followed by the description, the item
 * array and the title. A null group costs a single false byte.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFaqItemGroupSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFaqItemGroup d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            StringSerializer.LuaWrite(o, d.desc);
            ArrayConfFaqItemSerializer.LuaWrite(o, d.items);
            StringSerializer.LuaWrite(o, d.title);
        }
    }
}
