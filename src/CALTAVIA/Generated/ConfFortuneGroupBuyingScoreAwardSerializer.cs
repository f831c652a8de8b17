/*
 * Writes a group-buying score award for Lua: a presence flag, activity id, the awards bonus array,
 * id and score.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneGroupBuyingScoreAwardSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneGroupBuyingScoreAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.awards);
            o.Write(d.id);
            o.Write(d.score);
        }
    }
}
