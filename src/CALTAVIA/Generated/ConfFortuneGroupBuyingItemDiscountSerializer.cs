/*
 * Writes one group-buying discount level for Lua: a presence flag, then boughtCount and discount.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneGroupBuyingItemDiscountSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneGroupBuyingItemDiscount d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.boughtCount);
            o.Write(d.discount);
        }
    }
}
