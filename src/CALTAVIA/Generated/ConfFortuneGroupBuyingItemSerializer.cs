/*
 * Writes a group-buying item for Lua after a presence flag. It writes activity id, the buyItem
 * bonus, the daily per-person limit, the daily minimum count, discount levels, id, the tag price
 * cost and the useCoupon flag, with nested values going through their serializers.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneGroupBuyingItemSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneGroupBuyingItem d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ConfBonusSerializer.LuaWrite(o, d.buyItem);
            o.Write(d.dailyBuyLimitPerPerson);
            o.Write(d.dailyMinBuyCount);
            ArrayConfFortuneGroupBuyingItemDiscountSerializer.LuaWrite(o, d.discountLevels);
            o.Write(d.id);
            ConfCostSerializer.LuaWrite(o, d.tagPrice);
            o.Write(d.useCoupon);
        }
    }
}
