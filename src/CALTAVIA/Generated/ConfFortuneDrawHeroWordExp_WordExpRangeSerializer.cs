/*
 * Writes one experience range for Lua: a presence flag, then exp, max and min, in that order, with
 * max before min.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneDrawHeroWordExp_WordExpRangeSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneDrawHeroWordExp.WordExpRange d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.exp);
            o.Write(d.max);
            o.Write(d.min);
        }
    }
}
