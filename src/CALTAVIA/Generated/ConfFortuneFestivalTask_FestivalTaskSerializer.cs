/*
 * Writes one per-tab task entry for Lua: a presence flag, the tab id, then the task id array.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneFestivalTask_FestivalTaskSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneFestivalTask.FestivalTask d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.tab_id);
            ArrayInt32Serializer.LuaWrite(o, d.task_ids);
        }
    }
}
