/*
 * Writes one double-info entry for Lua: a presence flag, its nested list of double awards, then
 * the double_type enum cast to a 32-bit integer.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneDoubleAward_FortuneDoubleInfoSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneDoubleAward.FortuneDoubleInfo d) {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfFortuneDoubleAward_DoubleAwardSerializer.LuaWrite(o, d.double_list);
            o.Write((int)d.double_type);
        }
    }
}
