/*
 * Writes a cumulative-charge record for Lua: a presence flag, activity id, bonus array, the charge
 * amount after Generators.ToLocalCurrency, then id.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneCumulativeChargeSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneCumulativeCharge d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(Generators.ToLocalCurrency(d.chargeamount));
            o.Write(d.id);
        }
    }
}
