/*
 * Writes one grow-fund fake-data row for Lua: a presence flag, activity id, daysFromOpenserver,
 * fakeBuyNum and id, in that order.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneGrowFundFakeDataSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneGrowFundFakeData d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            o.Write(d.daysFromOpenserver);
            o.Write(d.fakeBuyNum);
            o.Write(d.id);
        }
    }
}
