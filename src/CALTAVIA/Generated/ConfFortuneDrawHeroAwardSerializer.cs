/*
 * Writes a draw-hero award for Lua: a presence flag, activity id, bonus array, id, isShowMessage
 * and weight; a null award writes only false.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFortuneDrawHeroAwardSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneDrawHeroAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.isShowMessage);
            o.Write(d.weight);
        }
    }
}
