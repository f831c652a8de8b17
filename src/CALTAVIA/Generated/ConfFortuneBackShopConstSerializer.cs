/*
 * Writes a back-shop constant record for the Lua side: a presence boolean, then activity id, id,
 * max_accumulation_days and shop_duration; a null record writes only false.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneBackShopConstSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneBackShopConst d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            o.Write(d.id);
            o.Write(d.max_accumulation_days);
            o.Write(d.shop_duration);
        }
    }
}
