/*
 * Writes a cat-wave record for the Lua side after a presence flag, delegating the cash cost and
 * the magnification list to their own serializers.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneCatWaveSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneCatWave d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ConfCostSerializer.LuaWrite(o, d.cash_cost);
            o.Write(d.cash_reward_max);
            o.Write(d.cash_reward_min);
            o.Write(d.cash_show_max);
            // The charge amount goes through Generators.ToLocalCurrency before writing, so the
            // stream holds what that call returns rather than the stored field.
            o.Write(Generators.ToLocalCurrency(d.charge_amount));
            o.Write(d.crit_rate_in_display);
            o.Write(d.id);
            ArrayConfFortuneCatWave_MagnificationSerializer.LuaWrite(o, d.magnifications);
            o.Write(d.vip_level);
        }
    }
}
