/*
 * Writes a grow-fund award for Lua: a presence flag, activity id, bonus array, id and need_level;
 * a null award writes only false.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFortuneGrowFundAwardSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneGrowFundAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.need_level);
        }
    }
}
