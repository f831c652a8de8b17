/*
 * Writes one word-active bonus for Lua: a presence flag, its bonus array, then the word value.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFortuneDrawHeroConst_WordActiveBonusSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneDrawHeroConst.WordActiveBonus d) {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.word);
        }
    }
}
