/*
 * Writes a grow-fund server award for Lua: a presence flag, activity id, bonus array, id, then
 * need_person_level and need_person_num.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFortuneGrowFundServerAwardSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneGrowFundServerAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.need_person_level);
            o.Write(d.need_person_num);
        }
    }
}
