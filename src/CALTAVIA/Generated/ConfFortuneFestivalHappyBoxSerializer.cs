/*
 * Writes a happy-box record for Lua: a presence flag, activity id, bonus array, id and
 * record_count, with only a false flag for a null box.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneFestivalHappyBoxSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneFestivalHappyBox d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.record_count);
        }
    }
}
