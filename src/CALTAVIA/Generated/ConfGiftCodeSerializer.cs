/*
 * Writes a ConfGiftCode for Lua: a presence byte, then bonuses, minor_id, quality, and type as its
 * int value.
 */
using System.IO;
using CALTAVIA;

namespace CALTAVIA.Generated
{
public class ConfGiftCodeSerializer {

    public static void LuaWrite(BinaryWriter o, ConfGiftCode d) {
        o.Write(d != null);
        if (d == null) return;
        ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
        o.Write(d.minor_id);
        o.Write(d.quality);
        o.Write((int)d.type);
    }
}

}
