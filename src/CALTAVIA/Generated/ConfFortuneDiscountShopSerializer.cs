/*
 * Writes a discount-shop record for Lua: a presence flag, activity id, buy limit, the discount
 * list through its array serializer, then id and shop id.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneDiscountShopSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneDiscountShop d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            o.Write(d.buy_limit);
            ArrayConfFortuneDiscountShop_DiscountSerializer.LuaWrite(o, d.discounts);
            o.Write(d.id);
            o.Write(d.shop_id);
        }
    }
}
