/*
 * Writes the group-buying settings for Lua after a presence flag: activity id, coupon bonus,
 * couponreturnRatio, id, randomMaxCount and randomMinCount, then scoreReturnRatio, with the
 * maximum written before the minimum.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneGroupBuyingSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneGroupBuying d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ConfBonusSerializer.LuaWrite(o, d.coupon);
            o.Write(d.couponreturnRatio);
            o.Write(d.id);
            o.Write(d.randomMaxCount);
            o.Write(d.randomMinCount);
            o.Write(d.scoreReturnRatio);
        }
    }
}
