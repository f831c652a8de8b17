/*
 * Writes one discount entry for Lua as a presence flag followed by discount, discount_id,
 * virtual_cash and weight, in fixed order.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneDiscountShop_DiscountSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneDiscountShop.Discount d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.discount);
            o.Write(d.discount_id);
            o.Write(d.virtual_cash);
            o.Write(d.weight);
        }
    }
}
