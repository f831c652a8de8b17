/*
 * Writes a festival task group for Lua: a presence flag, activity id, the list of per-tab task
 * entries, then id.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneFestivalTaskSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneFestivalTask d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfFortuneFestivalTask_FestivalTaskSerializer.LuaWrite(o, d.festival_tasks);
            o.Write(d.id);
        }
    }
}
