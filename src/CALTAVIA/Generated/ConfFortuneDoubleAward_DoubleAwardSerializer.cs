/*
 * Writes one double-award entry for Lua: a presence flag, double_num, then the itemType and type
 * enums as 32-bit integers.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneDoubleAward_DoubleAwardSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneDoubleAward.DoubleAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.double_num);
            o.Write((int)d.itemType);
            o.Write((int)d.type);
        }
    }
}
