/*
 * Writes a fake barrage record for the Lua side as a presence flag, the integer id and the items
 * array; the class has no reading path.
 */
namespace CALTAVIA.Generated {
    using System.IO;
    using Anim.Config;
    using UnityEngine;
    public class ConfFakeBarrageSerializer {
        public static void LuaWrite(BinaryWriter o, Anim.Config.ConfFakeBarrage d) {
            o.Write((d != null));
            if ((d == null)) {
                return;
            }
            o.Write(d.id);
            ArrayBarrageItemSerializer.LuaWrite(o, d.items);
        }
    }
}
