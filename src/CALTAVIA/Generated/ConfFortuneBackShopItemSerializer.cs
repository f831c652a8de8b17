/*
 * Writes a back-shop item for the Lua side: a presence flag, then scalar fields interleaved with
 * nested bonus, cost and integer-array values, each handed to its own serializer.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneBackShopItemSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneBackShopItem d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ConfBonusSerializer.LuaWrite(o, d.bonus);
            ConfCostSerializer.LuaWrite(o, d.cost);
            o.Write(d.dungeon_id);
            o.Write(d.id);
            o.Write(d.player_level);
            ArrayInt32Serializer.LuaWrite(o, d.vipbuycounts);
        }
    }
}
