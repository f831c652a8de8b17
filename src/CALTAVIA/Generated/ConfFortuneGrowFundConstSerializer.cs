/*
 * Writes the grow-fund constants for Lua: a presence flag, activity id, cost record, id, need_vip,
 * then randomMaxCount and randomMinCount.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFortuneGrowFundConstSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneGrowFundConst d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ConfCostSerializer.LuaWrite(o, d.cost);
            o.Write(d.id);
            o.Write(d.need_vip);
            o.Write(d.randomMaxCount);
            o.Write(d.randomMinCount);
        }
    }
}
